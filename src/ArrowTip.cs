/*
 * Marker component for the arrow tip, used as the camera's look-at target.
 */
using UnityEngine;

public class ArrowTip : StructuredBehaviour
{
}
