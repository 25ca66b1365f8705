/*
 * Keeps a bow sprite and mirrors it onto a serialized Image. Assigning the sprite it already holds
 * leaves the Image untouched, so repeated sets do nothing.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// For Comparing Sprites
/// </summary>
public class BowConfigButtonComponent : StructuredBehaviour
{

    [SerializeField]
    private Image _bowImage;
    private Sprite _bowSprite;
    public Sprite BowSprite
    {
        set => SetBowSprite(value);
        get=> _bowSprite;
    }

    private void SetBowSprite(Sprite value)
    {
        if (_bowSprite != value)
        {
            _bowImage.sprite = value;
            _bowSprite = value;
        }
    }
}
