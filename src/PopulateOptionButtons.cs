/*
 * Creates one option button per arrow or per bow in ArcheryData, depending on assetType.
 * CommitProperies fills each one with its count, name, icon and highlight family, plus lock state
 * for bows. Button i is paired with asset i of the same array, so InstanciateComponent must build
 * the list before CommitProperies runs. When the config screen's back button or the play button
 * fires, arrow buttons re-read their counts.
 */
using ArcheryAppData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PopulateOptionButtons : StructuredBehaviour
{
    [SerializeField]
    List<OptionButtonComponent> buttons = new List<OptionButtonComponent>();

    [SerializeField]
    AssetType assetType;

    [SerializeField]
    OptionButtonComponent Button;

    UITextComponent Label, Count;

    /// <summary>
    /// Number of buttons to create. It is overwritten by the Arrows or Bows length for those asset
    /// types; otherwise the serialized value is used.
    /// </summary>
    [SerializeField]
    int Times;

    /// <summary>
    /// Highlight families assigned in CommitProperies; a subclass can change them in
    /// InstanciateComponent, as PopulateOptionArrows does.
    /// </summary>
    public UiFamilyEnum ArrowFamily = UiFamilyEnum.ArrowFamily;
    public UiFamilyEnum BowFamily = UiFamilyEnum.BowFamily;

    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();

        if (assetType == AssetType.Arrow) { Times = ArcheryData.Instance.Arrows.Length; }
        if (assetType == AssetType.Bow) { Times = ArcheryData.Instance.Bows.Length; }

        // Falls back to the shared button prefab in ArcheryData when none is assigned in the
        // inspector.
        if (!Button)
        {
            Button = ArcheryData.Instance.Button;
        }

        for (int i = 0; i < Times; i++)
        {
            buttons.Add(Instantiate(Button, transform));
        }
    }

    public override void CommitProperies()
    {
        base.CommitProperies();

        for (int i = 0; i < buttons.Count; i++)
        {
            if (assetType == AssetType.Arrow)
            {
                buttons[i].SetCount(0, ArcheryData.Instance.Arrows[i].Count)
                    .SetLebel(ArcheryData.Instance.Arrows[i].Name)
                    .SetIcon(ArcheryData.Instance.Arrows[i].Image);
                buttons[i].Data = ArcheryData.Instance.Arrows[i];
                // The prefab needs both UIHeilightModule and UiHeilightComponent; both get the
                // same family.
                buttons[i].GetComponent<UIHeilightModule>().uiFamily = ArrowFamily;
                buttons[i].GetComponent<UiHeilightComponent>().CompoUI = ArrowFamily;
            }

            if (assetType == AssetType.Bow)
            {
                buttons[i].SetCount(0, ArcheryData.Instance.Bows[i].Count)
                .SetLebel(ArcheryData.Instance.Bows[i].Name)
                    .SetLock(ArcheryData.Instance.Bows[i].Locked)
                    .SetIcon(ArcheryData.Instance.Bows[i].Image);
                buttons[i].Data = ArcheryData.Instance.Bows[i];
                buttons[i].GetComponent<UIHeilightModule>().uiFamily = BowFamily;
                buttons[i].GetComponent<UiHeilightComponent>().CompoUI = BowFamily;
            }
        }
    }

    public override void AddListners()
    {
        base.AddListners();
        ConfigScreen_BackButton.OnConfigScreenBackBTPressed += HandleOnConfigScreenBackBTPressed;
        PlayButton.OnPlayButtonPressed += HandleOnPlayButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        ConfigScreen_BackButton.OnConfigScreenBackBTPressed -= HandleOnConfigScreenBackBTPressed;
        PlayButton.OnPlayButtonPressed -= HandleOnPlayButtonPressed;
    }

    /// <summary>
    /// Matches each button to its arrow by Name using First, which throws if no arrow has that
    /// name, and writes the count only when it changed; bow buttons are left as they are.
    /// </summary>
    void UpdateCount()
    {
        foreach (OptionButtonComponent optBtComp in buttons)
        {
            if (assetType == AssetType.Arrow)
            {
                var assetData = ArcheryData.Instance.Arrows.First(Item => Item.Name == optBtComp.Data.Name);
                if (optBtComp.GetCount() != assetData.Count)
                {
                    optBtComp.SetCount(assetData.Count);
                }
            }
        }
    }

    void HandleOnConfigScreenBackBTPressed()
    {
        UpdateCount();
    }

    void HandleOnPlayButtonPressed(AssetData data)
    {
        UpdateCount();
    }
}
