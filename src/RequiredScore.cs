/*
 * Asset listing the LevelRequiredData assets that belong to one session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
[CreateAssetMenu(fileName = "RequiredScore", menuName = "Assets/Archery/Level/SessionLevel")]
public class RequiredScore : ScriptableObject
{
    public Sessions session;
    public List<LevelRequiredData> sessionLevelData = new List<LevelRequiredData>();
}
