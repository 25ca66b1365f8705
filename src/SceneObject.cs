using UnityEngine;

/// <summary>
/// A piece of a level layout. ObjectName is the key BuildSceneEnv spawns it by and CreateJSON
/// saves it under; Clip is the sound an arrow makes when it strikes it.
/// </summary>
public class SceneObject : StructuredBehaviour
{
    public SceneObjectNames ObjectName;
    public AudioClip Clip;
}
