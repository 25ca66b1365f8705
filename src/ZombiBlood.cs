/*
 * A StructuredBehaviour type with no members of its own.
 */
using UnityEngine;

public class ZombiBlood : StructuredBehaviour
{
}
