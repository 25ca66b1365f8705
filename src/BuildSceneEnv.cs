/*
 * Builds a level at Awake from level data held in ArcheryData. During CollectComponent it loads
 * the prefab catalog and reads the level's JSON and session. BuildScene then turns each JSON entry
 * into an instance of the prefab whose ObjectName matches the entry's Name. Some instances get
 * per-type tweaks. Once every entry is handled, it raises the static OnSceneBuildComplet event.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;
using System.Linq;

public class BuildSceneEnv : StructuredBehaviour
{
    public delegate void SceneBuildComplete();
    /// <summary>
    /// Static, so subscribers hear every BuildSceneEnv instance's build, raised once per BuildScene
    /// call.
    /// </summary>
    public static event SceneBuildComplete OnSceneBuildComplet;
    [SerializeField]
    private TextAsset bindata;
   
     [SerializeField]
     SceneObject[] sceneObjects;
    LevelData lvdata = new LevelData();
    float ScaleMultply =  1.7f;
    Vector3 Position=new Vector3(10f,0,-60);
    Sessions session;
    public override void CollectComponent()
    {
        base.CollectComponent();
         // Load the SceneObjects in resources/SceneObjects
         
          sceneObjects =Resources.LoadAll<SceneObject>("SceneObjects/Area_59/MainNodes");

         // If reading the level data throws, bindata keeps its Inspector value and session keeps
         // its default, and BuildScene still runs with them.
         try
                {
                bindata =ArcheryAppData.ArcheryData.Instance.GetLevelRequiredData().DataToBuildLevel;
                
                session=ArcheryAppData.ArcheryData.Instance.GetLevelRequiredData().session;
                } catch{
                    Debug.Log("No data");
                }
                BuildScene(bindata);
    }
    
    /// <summary>
    /// Building the ENV with a JSON file
    /// Reading the JSON Data
    /// ObjectNamae,Position,Rotation 
    /// 
    /// Spawn the object to the scene By Object Name
    /// </summary>
    public void BuildScene(TextAsset data)
    {
        
       // Replaces lvdata on every call, so only the most recently built level's name and objects
       // are kept.
       lvdata = JsonConvert.DeserializeObject<LevelData>(data.text);
      
      
        foreach (var obj in lvdata.objects)
        {
            SceneObject target_object=null;
                    try
                    {
                        // From Resources 
                        target_object = sceneObjects.First(Item => Item.ObjectName == obj.Name);
                    }
                    catch
                    {
                           Debug.LogError(obj.Name);
                           continue;
                    }
            // The JSON position and Euler rotation are applied in world space, and the clone is
            // parented under this object.
            SceneObject build_Object = GameObject.Instantiate(
                target_object,obj.Position,Quaternion.Euler(obj.Rotation),this.transform);

             
            if(build_Object.ObjectName==SceneObjectNames.SignBoard)
            {
               // The sign board shows the name of the level being built.
               build_Object.GetComponent<SignBoardComponent>().LevelName=lvdata.LevelName;
            }
               
            if(build_Object.ObjectName==SceneObjectNames.Archer && session!=Sessions.Practice)
            {
                // Archers are halved to 0.5 scale in every session except Practice.
                build_Object.transform.localScale=new Vector3(.5f,.5f,.5f);
            }
         
        }
         // Raised after the loop even when some entries were skipped for having no matching
         // prefab.
         DispatchOnSceneBuildComplet();
     }
    void DispatchOnSceneBuildComplet()
    {
        
        OnSceneBuildComplet?.Invoke();
    }
}
