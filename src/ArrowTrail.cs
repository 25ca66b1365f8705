/*
 * Trail hooks called on launch; these base versions do nothing on their own.
 */
using UnityEngine;

public class ArrowTrail : StructuredBehaviour
{
    public virtual void ActivateTrail()
    {
    }

    public virtual void DeactivateTrail()
    {
    }
}
