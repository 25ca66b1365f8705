/*
 * Derives from PowerFulZombi and adds no members of its own.
 */
using UnityEngine;

public class ZombiVellalio : PowerFulZombi
{
}
