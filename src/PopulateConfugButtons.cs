using ArcheryAppData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Config screen: rebuilds one ConfigButton per arrow slot of the chosen bow (arrow and capacity)
/// on Play and on every bow choice, and configures those arrows for the level.
/// </summary>
public class PopulateConfugButtons : StructuredBehaviour
{
    /// <summary>
    /// Prefab of one arrow slot button (ConfigButton with its OptionButtonComponent).
    /// </summary>
    [SerializeField]
    private ConfigButton configButton;

    public override void AddListners()
    {
        base.AddListners();
        PlayButton.OnPlayButtonPressed += HandleOnPlayButtonPressed;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed += HandleOnBowConfigOptionButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        PlayButton.OnPlayButtonPressed -= HandleOnPlayButtonPressed;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed -= HandleOnBowConfigOptionButtonPressed;
    }

    /// <summary>
    /// The stored bow with the event's name, so the slots come from the live data; the event's
    /// asset itself when no stored bow matches, and the configured bow when the event has none.
    /// </summary>
    private AssetData FindBow(AssetData data)
    {
        string bowName = data != null ? data.Name : ArcheryData.Instance.ConfiguredBow;
        AssetData bow = ArcheryData.Instance.Bows.FirstOrDefault(Item => Item.Name == bowName);
        return bow != null ? bow : data;
    }

    private void Populate(AssetData bow)
    {
        // Old slots go first (at the end of the frame) so repeated presses don't stack buttons.
        foreach (Transform t in transform) { Destroy(t.gameObject); }

        List<string> configuredArrows = new List<string>();
        if (bow != null && bow.arrowConfiguration != null)
        {
            foreach (BowConfiguration slot in bow.arrowConfiguration)
            {
                if (slot == null || slot.Arrows == null)
                {
                    continue;
                }
                // The stored arrow carries the installed count the refill writes.
                AssetData arrow = ArcheryData.Instance.Arrows.FirstOrDefault(Item => Item.Name == slot.Arrows.Name);
                if (arrow == null)
                {
                    arrow = slot.Arrows;
                }

                ConfigButton button = Instantiate(configButton, transform);
                button.ArrowName = arrow.Name;
                button.Capasity = slot.capacity;
                OptionButtonComponent optionButton = button.GetComponent<OptionButtonComponent>();
                optionButton.Data = arrow;
                optionButton.SetLebel(arrow.Name)
                    .SetIcon(arrow.Image)
                    .SetCount(slot.capacity)
                    .SetInstalledCount(arrow.InstalledCount);

                configuredArrows.Add(arrow.Name);
            }
        }

        // A new list each time: the setter only takes a different reference.
        ArcheryData.Instance.ConfiguredArrow = configuredArrows;
    }

    private void HandleOnPlayButtonPressed(AssetData data)
    {
        Populate(FindBow(data));
    }

    /// <summary>
    /// Raised before the choice is saved, so the bow comes from the event, not the data.
    /// </summary>
    private void HandleOnBowConfigOptionButtonPressed(AssetData data)
    {
        Populate(FindBow(data));
    }
}
