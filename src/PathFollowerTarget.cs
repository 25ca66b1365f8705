using PathCreation;
using UnityEngine;

/// <summary>
/// A target that moves along pathCreator's path at speed units per second. With no path it stays
/// where it is.
/// </summary>
public class PathFollowerTarget : StructuredBehaviour
{
    public PathCreator pathCreator;
    public float speed;

    // Reverse walks the path back and forth, so the target never jumps from the end to the start.
    [SerializeField]
    private EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Reverse;

    private float distanceTravelled;

    private void Update()
    {
        if (pathCreator != null)
        {
            distanceTravelled += speed * Time.deltaTime;
            transform.position = pathCreator.path.GetPointAtDistance(distanceTravelled, endOfPathInstruction);
        }
    }
}
