using UnityEngine;

/// <summary>
/// The mark an arrow leaves where it strikes; Arrow instantiates its prefab at the contact point.
/// </summary>
public class ShotMark : StructuredBehaviour
{
}
