/*
 * Turns player input into archer actions once game data has loaded: holding a press still loads an
 * arrow, dragging aims through the joystick, and releasing shoots. It also listens for arrow
 * contacts, zombie attacks and health changes, passing attacks on to the archer and handling death
 * once. Flags written by the event handlers and by Update decide which step may run next.
 */
using System.Collections;
using UnityEngine;

public class ArcherController : StructuredBehaviour
{
    [SerializeField] private MainArcher archer;
    bool arrowShooted;
    bool arrowLoaded;
    bool arrowHit;
    bool ArcherReady = false;
    bool ArcherDead = false;
    public VariableJoystick variableJoystick;
    public float speedX = -30;
    public float speedY = 60;
    int direction = 0;


    public override void CollectComponent()
    {
        base.CollectComponent();
        archer = GetComponentInChildren<MainArcher>();
        variableJoystick = FindObjectOfType<VariableJoystick>();
    }
    #region Listners
    public override void AddListners()
    {
        base.AddListners();
        LoadData.OnGameDataInUI_Loaded += HandleOnGameAssetLoaded;
        Arrow.OnArrowContact += HandleOnArrowContact;
        Zombi.OnAttack += HandleOnAttack;
        ArcherHealthController.OnArcherHealthChanged += HandleOnArcherHealthChanged;
    }



    public override void RemoveListners()
    {
        base.RemoveListners();
        LoadData.OnGameDataInUI_Loaded -= HandleOnGameAssetLoaded;
        Arrow.OnArrowContact -= HandleOnArrowContact;
        Zombi.OnAttack -= HandleOnAttack;
        ArcherHealthController.OnArcherHealthChanged -= HandleOnArcherHealthChanged;
    }
    private void HandleOnGameAssetLoaded()
    {
        ArcherReady = true;
    }

    private void HandleOnArrowContact(GameObject gameObject, Vector3 contactPoint)
    {
        arrowHit = true;
    }
    private void HandleOnAttack(ZombiType zombieType)
    {
        archer.ArcherAttacke(zombieType);
    }

    private void HandleOnArcherHealthChanged(float health)
    {
        if (health <= 0)
        {
            // Stops death from being handled again when more damage arrives after health has
            // reached zero.
            if (!ArcherDead)
            {
                archer.ArcherDied();
            }
            ArcherDead = true;
        }
    }
    #endregion
    private void Update()
    {
        if (ArcherReady)
        {
            if (InputSettings.Instance.Clicked && arrowHit)
            {
                archer.IdelState();
            }
            // A press held still for more than half a second starts a load. arrowLoaded takes
            // LoadArrow's result, so with no arrow selected it stays false and the load is retried
            // every frame.
            if (InputSettings.Instance.ClickStationeryTime > 0.5f && !arrowLoaded)
            {
                arrowHit = false;
                arrowShooted = false;
                arrowLoaded = archer.LoadArrow();
            }
            if (InputSettings.Instance.ClickMoved)
            {

                // Vertical input pitches and horizontal input yaws: with the default speeds,
                // Vertical 0.5 gives -15 degrees about x and Horizontal 1 gives 60 degrees about
                // y.
                Vector3 eulerRot = new Vector3(variableJoystick.Vertical * speedX, variableJoystick.Horizontal * speedY, 0f);
                archer.ArcherBowView(Quaternion.Euler(eulerRot));
            }
            if (InputSettings.Instance.ClickEnded && arrowLoaded)
            {
                archer.ShootArrow();
                arrowShooted = true;
                //load a new arroow
                StartCoroutine(WaitToLoadArrow());
            }
        }
    }

    /// <summary>
    /// Keeps arrowLoaded true for half a second after a shot, so a press that is still held cannot
    /// start the next load at once.
    /// </summary>
    IEnumerator WaitToLoadArrow()
    {
        yield return new WaitForSeconds(0.5f);
        arrowLoaded = false;
    }
}
