using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZombiBodyPart : StructuredBehaviour
{
    [SerializeField] ZombiOrgans organPart;
    Zombi zombi;
    /// <summary>
    /// The zombies hit in the last 0.5 seconds: a hit on any body part of a zombi blocks hits on
    /// its other parts. Without it, one arrow touching several parts would count more than once.
    /// </summary>
    static HashSet<Zombi> collusion = new HashSet<Zombi>();
    public override void CollectComponent()
    {
        base.CollectComponent();
        zombi = GetComponentInParent<Zombi>();
    }

    protected virtual void OnCollisionEnter(Collision collision)
    {
        var killable = collision.gameObject.GetComponent<Killable>();
        if (killable != null && !collusion.Contains(zombi))
        {
            collusion.Add(zombi);
            StartCoroutine(CollusionHappen());
            // The organ enum value is used directly as extra damage.
            zombi.Impact(killable, (int)organPart);
        }
    }

    IEnumerator CollusionHappen()
    {
        yield return new WaitForSeconds(.5f);
        collusion.Remove(zombi);
    }
}
