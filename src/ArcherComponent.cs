/*
 * Wraps the archer model's legacy Animation component, playing the loading, shooting, hit and
 * death clips by name and setting the loading clip's speed from the bow's weight. The bow parent
 * and head objects let other code mount the bow and the camera.
 */
using UnityEngine;

public class ArcherComponent : StructuredBehaviour
{
    Animation archerAnimContrl;
    [SerializeField] private GameObject _bowParent;
    [SerializeField] private GameObject _archerHead;
    public GameObject BowParent {get { return _bowParent; } set { SetPowParent(value); }}
    public GameObject ArcherHeaad {get { return _archerHead; } set { SetArcherHead(value); }}

    public override void CollectComponent()
    {
        base.CollectComponent();
        archerAnimContrl = GetComponent<Animation>();
    }

    private void SetPowParent(GameObject value)
    {
        _bowParent = value;
    }

    private void SetArcherHead(GameObject value)
    {
        _archerHead = value;
    }

    public void LoadAnimation(BowComponent bow)
    {
        archerAnimContrl["Load"].speed = LoadingSpeed(bow.BowWeight);
        archerAnimContrl.Play("Load");
    }

    public void ShootAnimation()
    {
        archerAnimContrl.Play("shoot (1)");
    }

    public void HittingAnimation()
    {
        archerAnimContrl.Play("archerHit");
    }

    public void DiyingAnimation()
    {
        archerAnimContrl.Play("death_02");
    }

    /// <summary>
    /// Lighter bows load faster: a weight of 1 or less gives 4, 2 gives 3, 3 or 4 gives 2, and any
    /// heavier weight falls through to 0.
    /// </summary>
    private float LoadingSpeed(int weight)
    {
        float _speed = 0;
        if (weight <= 1) {_speed = 4f; }
        else if (weight <= 2) {_speed = 3f; }
        else if (weight <= 4) {_speed = 2f; }
        return _speed;
    }
}
