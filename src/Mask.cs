/*
 * Holds a serialized MaskObject reference that other code can read.
 */
using UnityEngine;

public class Mask : StructuredBehaviour
{
    [SerializeField]  public MaskObject maskObject;
}
