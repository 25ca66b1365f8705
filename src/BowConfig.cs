/*
 * Asset pairing a bow configuration type with the arrow configs it offers.
 */
using UnityEngine;

    [CreateAssetMenu(fileName = "BowConfig", menuName = "Assets/Archery/BowConfigs")]
    public class BowConfig : ScriptableObject
    {
        public ConfigType ConfigType;
        public ArrowConfig[] Arrows;
    }
