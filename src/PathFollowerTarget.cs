using PathCreation;
using UnityEngine;

/// <summary>
/// A target that moves along pathCreator's path at speed units per second, back and forth, so it
/// never jumps from the end to the start. With no path it stays where it is.
/// </summary>
public class PathFollowerTarget : StructuredBehaviour
{
    public PathCreator pathCreator;
    public float speed;

    private float distanceTravelled;

    private void Update()
    {
        if (pathCreator != null)
        {
            distanceTravelled += speed * Time.deltaTime;
            transform.position = pathCreator.path.GetPointAtDistance(distanceTravelled, EndOfPathInstruction.Reverse);
        }
    }
}
