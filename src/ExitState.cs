/*
 * Tags a window prefab with the exit state that ExitStateWindow picks it by.
 */
using UnityEngine;

public class ExitState : StructuredBehaviour
{
    public LevelExitStates state;
}
