/*
 * Rebuilds the bow selection row whenever PlayButton.OnPlayButtonPressed fires. Old child buttons
 * are destroyed, the bows in ArcheryData.Instance.Bows that are not locked are collected, and one
 * BowButton is instantiated per bow with this object's ZoomInOutModule, the bow's image and its
 * AssetData.
 */
using ArcheryAppData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PopulateBowConfigBt : StructuredBehaviour
{

    [SerializeField]
    BowConfigSelectButton BowButton;

    List<AssetData> datas = new List<AssetData>();

    public override void CollectComponent()
    {
        base.CollectComponent();
    }

    public override void AddListners()
    {
        base.AddListners();

        PlayButton.OnPlayButtonPressed += HandleOnPlayButtonPressed;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();

        PlayButton.OnPlayButtonPressed -= HandleOnPlayButtonPressed;
    }

    void PopulateButton()
    {
        Populate(ArcheryData.Instance.Bows);
    }

    void Populate(AssetData[] bows)
    {
        // Destroy takes effect at the end of the frame, so the old buttons still exist as children
        // while the new ones are added.
        foreach (Transform t in transform) { Destroy(t.gameObject); }
        datas.Clear();

        foreach (AssetData asset in bows)
        {
            if (!asset.Locked)
            {
                datas.Add(asset);
            }
        }

        for (int i = 0; i < datas.Count; i++)
        {
            Component component = Instantiate(BowButton, transform);
            // The BowButton prefab must carry UIZoomInOutComponent, BowConfigButtonComponent and
            // BowConfigSelectButton, since each GetComponent result is used directly.
            component.GetComponent<UIZoomInOutComponent>().zoomOutModul = GetComponent<ZoomInOutModule>();
            component.GetComponent<BowConfigButtonComponent>().BowSprite = datas[i].Image;
            component.GetComponent<BowConfigSelectButton>().data = datas[i];
        }
    }

    void HandleOnPlayButtonPressed(AssetData data)
    {
        PopulateButton();
    }
}
