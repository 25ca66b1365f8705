/*
 * Asset holding one arrow type's capacity, icon, name and asset data, plus an installed count that
 * defaults to 99.
 */
using UnityEngine;


    [CreateAssetMenu(fileName = "ArrowConfig", menuName = "Assets/Archery/ArrowConfig")]
    public class ArrowConfig : ScriptableObject
    {
        public int capacity;
        public Sprite Icon;
        public string ArrowName;
        public AssetData arrowData; 
        public int InstalledUnits = 99;
    }
