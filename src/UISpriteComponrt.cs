/*
 * Looks up its sprite set by ObjectName in ArcheryData's TogetherSprites and applies it at collect
 * time. If a UIHeilightModule is present, the set's four state sprites go to it; otherwise the
 * normal icon goes to the Image. With UseImageType, the set's image type and pixels-per-unit
 * multiplier are also copied to the Image.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ArcheryAppData;

/// <summary>
/// UI Sprite Sync For UI 
/// </summary>
public class UISpriteComponrt : StructuredBehaviour
{
    [SerializeField]
    private ObjectNmaes ObjectName;

    [SerializeField]
    private bool UseImageType;

    private Image image;
    private UIHeilightModule uiHeilightModul;

    private IconSprite sprites;
    public override void CollectComponent()
    {
        base.CollectComponent();
        uiHeilightModul = GetComponent<UIHeilightModule>();
        image = GetComponent<Image>();
        // A missing name is logged and leaves the sprites as they are.
        try
        {
            // First throws when no entry matches, and the catch below turns that into the log line
            // and an early return.
            sprites = (from item in ArcheryData.Instance.Sprites.TogetherSprites
                       where item.Name == ObjectName
                       select item).First();
        }
        catch 
        {
            Debug.LogFormat("<color=red> SPRITEANOTFOUND: {0}</color>", gameObject.name);
            return;
        }


        if (uiHeilightModul)
        {
            uiHeilightModul.NormalSprite = sprites.IconNormal;
            uiHeilightModul.HeilightedSprite = sprites.IconHeilighted;
            uiHeilightModul.WarningHeilightSprite = sprites.WarningHeilightSprite;
            uiHeilightModul.InactiveSprite = sprites.InactiveSprite;
        }
        else if (image)
        {
            image.sprite = sprites.IconNormal;
        }
        // This runs in both the module and the plain-image branch.
        if(UseImageType)
        {
            image.type = sprites.Scalemode;
            image.pixelsPerUnitMultiplier = sprites.PixelPerUnitMultply;
            
        }
    }

}
