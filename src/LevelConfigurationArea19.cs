/*
 * Level asset for zombie waves: attack counts, populate speed, Addressable references to normal
 * and powerful zombie prefabs, and obstacles. The two getters start one Addressables load per
 * reference and return their list at once; the list fills later as each load completes and adds
 * the prefab's Zombi or PowerFulZombi component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

[CreateAssetMenu(fileName = "LevelConfigArea19", menuName = "Assets/Archery/Level/LevelConfigArea19")]
public class LevelConfigurationArea19 : LevelConfigs
{
    public int TotalNormalZombiesAttack;
    public int TotalPowerFullZombiesAttack;
    public float PopulateSpeed;
    public List<AssetReference> PowerFullZombi;
    public List<AssetReference> NormalZombies;
    public List<Obstacle> Obstacles;

    public List<Zombi> GetNormalZombies()
    {
        List<Zombi> zombis = new List<Zombi>();
        foreach (AssetReference reference in NormalZombies)
        {
            AsyncOperationHandle<GameObject> handle = Addressables.LoadAssetAsync<GameObject>(reference);
            // Items are added in completion order, which need not match reference order; a prefab
            // lacking the component adds null.
            handle.Completed += operation =>
            {
                zombis.Add(operation.Result.GetComponent<Zombi>());
                Debug.Log("Loaded: " + operation.Result);
            };
        }
        // Loads still running have added nothing at this point, so callers must wait for the loads
        // before relying on the list.
        if (zombis.Count > 0)
        {
            Debug.Log("Some Value");
        }
        return zombis;
    }

    public List<PowerFulZombi> GetPowerFulZombis()
    {
        List<PowerFulZombi> zombis = new List<PowerFulZombi>();
        foreach (AssetReference reference in PowerFullZombi)
        {
            AsyncOperationHandle<GameObject> handle = Addressables.LoadAssetAsync<GameObject>(reference);
            handle.Completed += operation =>
            {
                zombis.Add(operation.Result.GetComponent<PowerFulZombi>());
                Debug.Log("Loaded: " + operation.Result);
            };
        }
        // Same timing as the normal zombie list: pending loads have not added their entries yet.
        if (zombis.Count > 0)
        {
            Debug.Log("Some Value");
        }
        return zombis;
    }
}
