using UnityEngine;

/// <summary>
/// Marks the finger of the ArtificialPointer hand: the child that tilts to mimic a press.
/// </summary>
public class Finger : StructuredBehaviour
{
}
