/*
 * Asset pairing an arrow AssetData with an integer capacity.
 */
using UnityEngine;


[CreateAssetMenu (fileName = "BowConfiguration" , menuName = "Assets/Archery/Bow/BowConfiguration")]
public class BowConfiguration : ScriptableObject
{
    public AssetData Arrows;
    public int capacity;
}
