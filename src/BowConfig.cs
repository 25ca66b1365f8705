using UnityEngine;

    [CreateAssetMenu(fileName = "BowConfig", menuName = "Assets/Archery/BowConfigs")]
    public class BowConfig : ScriptableObject
    {
        public ConfigType ConfigType;
        /// <summary>
        /// An asset pairing one ConfigType with its list of arrow configs.
        /// </summary>
        public ArrowConfig[] Arrows;
    }
