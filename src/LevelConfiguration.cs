/*
 * Level asset holding a PathCreator path, a speed along it, a distance and a list of obstacles.
 */
using System.Collections.Generic;
using UnityEngine;
using PathCreation;

[CreateAssetMenu(fileName ="LevelConfig" , menuName ="Assets/Archery/Level/LevelConfig")]
public class LevelConfiguration : LevelConfigs
{
    public PathCreator Path;
    public float PathSpeed;
    public float Distance;
    public List<Obstacle> Obstacles;
}
