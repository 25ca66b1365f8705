/*
 * Asset describing one level: session and number, required score, both kinds of level
 * configuration, an optional message enabled by UseLevelMessage, build data text and a scene
 * number.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="LevelData" , menuName = "Assets/Archery/Level/LevelRequiredData")]

public class LevelRequiredData : ScriptableObject
{
    public Sessions session;
    public int levelNo;
    public int RequiredScore;
    public LevelConfiguration levelConfiguration;
    public LevelConfigurationArea19 LevelConfigurationArea19;
    public bool UseLevelMessage;
    public LevelMessage LevelMessgae;
    public TextAsset DataToBuildLevel;
    public int SceneToLoad;
}
