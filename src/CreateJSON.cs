/*
 * On Begin, walks this object's direct children and records each child that has a SceneObject.
 * Each record holds the name, world position and Euler rotation in a LevelData, which is
 * serialized with Json.NET. The JSON is written to FileName.json in the persistent data folder.
 * This is the same LevelData shape BuildSceneEnv deserializes to rebuild a level.
 */
using UnityEngine;
using Newtonsoft.Json;
using System.IO;

public class CreateJSON : StructuredBehaviour
{
    string _path;
    [SerializeField]
    string FileName;
    [SerializeField]
    string SceneName;
   
    /// <summary>
    /// Runs from Awake, so _path is ready before Begin writes the file from Start.
    /// </summary>
    public override void CollectComponent()
    {
        base.CollectComponent();
        // The file goes into the data folder.
        _path = Path.Combine(Application.persistentDataPath, FileName + ".json");
    }

    public override void Begin()
    {
        base.Begin();
        CreateJson();
    }
    void CreateJson()
    {
        LevelData lvdata = new LevelData();

        lvdata.LevelName=SceneName;
       
        string _jsonstring;
        // Iterating a Transform visits direct children only. Grandchildren and children without a
        // SceneObject are left out of the file.
        foreach (Transform ch in transform)
        {
            SceneObjectData _data = new SceneObjectData();


            if (ch.GetComponent<SceneObject>())
            {
                _data.Name =
                ch.GetComponent<SceneObject>().ObjectName;
                _data.Position = ch.position;
                 _data.Rotation= ch.rotation.eulerAngles;
              

                lvdata.objects.Add(_data);
             
            }
          

        }

        _jsonstring = JsonConvert.SerializeObject(lvdata);
        // FileMode.Create replaces any earlier file of the same name.
        WriteJSON(FileMode.Create, _jsonstring);

        Debug.LogFormat("<color=green>LevelData: {0}</color>",_jsonstring);
    }
    public void WriteJSON(FileMode fileMode, string json)
    {

        StreamWriter sw = new StreamWriter(new FileStream(_path, fileMode));
        sw.WriteLine(json);
        sw.Close();
    }
}
