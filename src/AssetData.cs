/*
 * Asset describing one arrow or bow: type, material, sprite, mesh, lock state, optional
 * configurations and shop numbers, with defaults used for newly created assets.
 */
using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;
[CreateAssetMenu(fileName = "ArrowData", menuName = "Assets/Archery/Arrow/ArrowData")]

public class AssetData : ScriptableObject
{
    public AssetType assetType;
    public BowMaterials Material;
    public Sprite Image;
    public GameObject Mesh;
    public bool Locked;
    public ConfigType  ConfigType;
    public bool UseConfig;
    public BowConfiguration[] arrowConfiguration;
    /// <summary>
    /// Name is the key that saved player counts are matched against when data loads and saves.
    /// </summary>
    public string Name = "AN ANGEL";
    public int Price = 100; 
    public int Units = 10;
    public int Count = 140;
    public int InstalledCount = 79;
    public int Weight = 10;
    public int ID = 99;
}
