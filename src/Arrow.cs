/*
 * Flies an arrow with Rigidbody physics and resolves its first hit. The body stays kinematic until
 * Shoot pushes it forward. Update then tilts it along its velocity each frame. On contact it
 * freezes in place and reports points through OnCoinCollect, with zero for a non-coin hit. It also
 * leaves a shot mark, plays a hit sound and drops its collider and follow camera. OnArrowContact
 * is raised last.
 */
using System;
using UnityEngine;

public class Arrow : Killable
{
    #region Delegates

    public delegate void ArrowContact(GameObject contactObject, Vector3 contactPoint);
    public delegate void CollectCoin(CoinType coinType, int points);

    #endregion

    #region Events

    public static event CollectCoin OnCoinCollect;
    public static event ArrowContact OnArrowContact;

    #endregion

    #region Serializable Variables

    [SerializeField]
    private float force;
    [SerializeField]
    private ShotMark shotMark;

    #endregion

    #region Non-Serialize Variables

    private bool shoot;

    #endregion

    #region Accessor

    public ArrowComponent ArrowComponent { get; set; }

    #endregion

    #region Private Variables

    private Rigidbody arrowRigidBody;
    private AudioSource arrowAudioSource;
    private bool colusion;

    #endregion


    #region Collect Variables

    public override void CollectComponent()
    {
        base.CollectComponent();
        // GetComponentInParent also checks this object; an ArrowComponent must be found, because
        // its asset data sets arrowType just below.
        ArrowComponent = GetComponentInParent<ArrowComponent>();
        arrowRigidBody = GetComponent<Rigidbody>();
        // Kinematic keeps the arrow still until Shoot, so gravity and forces can't move it while
        // it is held.
        arrowRigidBody.isKinematic = true;
        arrowAudioSource = GetComponent<AudioSource>();
        this.arrowType = ArrowComponent.arrowData.ConfigType;
    }

    #endregion

    public void Shoot()
    {
        arrowRigidBody.isKinematic = false;
        // A single force along the arrow's own forward axis, scaled by the serialized force value,
        // gives the launch velocity.
        arrowRigidBody.AddRelativeForce((Vector3.forward) * force);
        shoot = true;
    }

    private void Update()
    {
        if (shoot == true)
        {
            var vy = arrowRigidBody.velocity.y;
            var vz = arrowRigidBody.velocity.z;
            var vx = arrowRigidBody.velocity.x;
            var h0 = Mathf.Sqrt(vx * vx + vz * vz);
            // theta is the flight pitch in degrees, negated so a rising arrow tilts its nose up;
            // for velocity (4, 3, 0), h0 = 4 and atan2(3, 4) ≈ 36.87°, so theta ≈ -36.87.
            var theta = -1.0f * Mathf.Atan2(vy, h0) * 180.0f / Mathf.PI;
            var angle = theta / 2;
            // Pitch is set outright to theta, while half of theta (≈ -18.4 in the example) is
            // added onto the current z angle each frame.
            transform.eulerAngles = new Vector3(theta, transform.eulerAngles.y, transform.eulerAngles.z + angle);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Clearing shoot stops Update from re-aiming the arrow once it has hit something.
        shoot = false;

        if (colusion == false)
        {
            // Freezing position and rotation makes the arrow stick where it hit instead of
            // bouncing or falling.
            arrowRigidBody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;

            CoinCollector coin = collision.gameObject.GetComponent<CoinCollector>();
            
            ContactPoint contact = collision.contacts[0];
            
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);

            if (coin)
            {
                int points = coin.Points;
                ArrowComponent.ArrowCam.ShakeView();
                DispatchOnCoinCollect(coin.Coin, points);
                // Parenting to the coin makes the stuck arrow move with the target; it also makes
                // the coin the parent of the shot mark created next.
                transform.SetParent(coin.transform);
                ArrowShotMarkEffect(shotMark, contact.point, rotation);
                colusion = true;
                PlaySound(coin.Audio);
            }
            else
            {
                // A miss is still reported, as CoinType.Null with 0 points, so listeners hear
                // about every hit.
                DispatchOnCoinCollect(CoinType.Null, 0);
                ArrowShotMarkEffect(shotMark, contact.point, rotation);
                try
                {
                    // If the hit object has no SceneObject, reading Clip throws; the catch logs
                    // the object's name and no sound plays.
                    PlaySound(collision.gameObject.GetComponent<SceneObject>().Clip);
                }
                catch
                {
                    Debug.LogFormat("<color=red> DosentHaveClip: {0} </color>", collision.gameObject.name);
                }
            }
            
            // Removing the collider means no further contacts reach this handler.
            Destroy(arrowRigidBody.gameObject.GetComponent<Collider>());
            // The follow camera lingers half a second after impact before it is destroyed.
            Destroy(ArrowComponent.ArrowCam.gameObject, 0.5f);
            DispatchOnArrowContact(collision.gameObject, collision.contacts[0].point);
        }
    }

    /// <summary>
    /// This function is called to alter the obtained properties of Shotmark
    /// And Set it in it's appropriate position
    /// It get called when the arrow collides with the target
    /// </summary>
    /// <param name="mark">holds properties of Shotmark</param>
    /// <param name="position">contains the position where to instatiate the component</param>
    /// <param name="rotation">the direction at which the component is to be instatiated</param>
    private void ArrowShotMarkEffect(ShotMark mark, Vector3 position, Quaternion rotation)
    {
        // Keeps the arrow's x and y but takes the contact's z.
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, position.z);
        ShotMark sm = Instantiate(mark, pos, rotation, transform);
        // Local x and y are zeroed while local z is kept, so the mark sits on the arrow's own
        // axis.
        sm.transform.localPosition = new Vector3(0f, 0f, sm.transform.localPosition.z);
        // Moving the mark to the arrow's parent means it is not a child of the arrow; on a coin
        // hit that parent is the coin.
        sm.transform.parent = transform.parent.transform;
    }

    private void PlaySound(AudioClip clip)
    {
        // Stop runs first so each hit clip starts on a stopped source.
        arrowAudioSource.Stop();
        arrowAudioSource.PlayOneShot(clip);
    }

    private void DispatchOnCoinCollect(CoinType coinType, int points)
    {
        OnCoinCollect?.Invoke(coinType, points);
    }

    private void DispatchOnArrowContact(GameObject contactObject, Vector3 contactPoint)
    {
        OnArrowContact?.Invoke(contactObject, contactPoint);
    }

}
