/*
 * Asset keyed by an ObjectNmaes value, holding normal, highlighted, inactive and warning sprites
 * plus an Image type and a pixels-per-unit multiplier.
 */
using UnityEngine.UI;
using UnityEngine;
[System.Serializable]
[CreateAssetMenu(fileName = "Sprite", menuName = "Assets/Archery/SpriteManager/Sprite")]

public class IconSprite: ScriptableObject
{

    public ObjectNmaes Name;
    public Sprite IconNormal;
    [Space(10)]
    public Sprite IconHeilighted;
    public Sprite InactiveSprite;
    public Sprite WarningHeilightSprite;
    public Image.Type Scalemode;
    public float PixelPerUnitMultply;
}
