/*
 * Empty ScriptableObject base that the level configuration asset types derive from.
 */
using UnityEngine;

public class LevelConfigs : ScriptableObject
{
 
}
