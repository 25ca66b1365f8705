using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One star of a StarsComponent row. Heilight shows it as earned by swapping its Image to the lit
/// sprite.
/// </summary>
[RequireComponent(typeof(Image))]
public class Star : StructuredBehaviour
{
    [SerializeField]
    private Sprite heilightedSprite;
    private Image image;

    public override void CollectComponent()
    {
        base.CollectComponent();
        image = GetComponent<Image>();
    }

    public void Heilight()
    {
        image.sprite = heilightedSprite;
    }
}
