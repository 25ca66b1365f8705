/*
 * Empty base class for Tutorial; it adds nothing to StructuredBehaviour.
 */
using UnityEngine;

public class TutorialNav : StructuredBehaviour
{
}
