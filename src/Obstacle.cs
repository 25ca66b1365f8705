using UnityEngine;

/// <summary>
/// Base of the obstacles a level configuration lists (LevelConfiguration, LevelConfigurationArea19).
/// </summary>
public class Obstacle : StructuredBehaviour
{
}
