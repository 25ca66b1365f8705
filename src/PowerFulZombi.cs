using UnityEngine;

/// <summary>
/// The strong kind of zombi, loaded apart from the normal ones (LevelConfigurationArea19). It walks,
/// attacks and dies as a Zombi; its strength comes from its zombiType (PowerFull) and health set on
/// the prefab.
/// </summary>
public class PowerFulZombi : Zombi
{
}
