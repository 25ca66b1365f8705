using System.Collections;
using UnityEngine;

public class ZombiBodyPart : StructuredBehaviour
{
    [SerializeField] ZombiOrgans organPart;
    Zombi zombi;
    /// <summary>
    /// Static, so a hit on any body part of any zombi blocks hits on every other part for 0.5
    /// seconds. Without it, one arrow touching several parts would count more than once.
    /// </summary>
    static bool collusion;
    public override void CollectComponent()
    {
        base.CollectComponent();
        zombi = GetComponentInParent<Zombi>();
    }

    protected virtual void OnCollisionEnter(Collision collision)
    {
        var killable = collision.gameObject.GetComponent<Killable>();
        if (killable != null && !collusion)
        {
            collusion = true;
            StartCoroutine(CollusionHappen());
            // The organ enum value is used directly as extra damage.
            zombi.Impact(killable, (int)organPart);
        }
    }

    IEnumerator CollusionHappen()
    {
        yield return new WaitForSeconds(.5f);
        collusion = false;
    }
}
