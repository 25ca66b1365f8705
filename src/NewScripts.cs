/*
 * Defines the level shape that CreateJSON writes and BuildSceneEnv reads: a level name plus a list
 * of entries, each with a SceneObjectNames value, a world position and Euler angles. ObjCopy is a
 * Start-time check on building one Level from another.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SceneObjectData
{
    public SceneObjectNames Name;
    public Vector3 Position;
    public Vector3 Rotation;


}
[System.Serializable]
public class LevelData
{
    public string LevelName;
    public List<SceneObjectData> objects = new List<SceneObjectData>();
}
public class ObjCopy : MonoBehaviour
{
    /// <summary>
    /// Only objB gets an initializer, so objA stays null until Start assigns it.
    /// </summary>
    Level objA, objB = new Level();
    // Start is called before the first frame update
    void Start()
    {
        objA = new Level(objB);
        objA.LevelNo = 99;
        objB.LevelNo = 1;
        if (objA == objB)
        {
            Debug.Log("SAme");
        }
        Debug.Log(objA.LevelNo);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
