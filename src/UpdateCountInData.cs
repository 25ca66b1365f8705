using ArcheryAppData;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sits on (or above) the HUD's arrow buttons and writes their installed counts back into
/// ArcheryData's arrows.
/// </summary>
public class UpdateCountInData : StructuredBehaviour
{
    /// <summary>
    /// Every HUD button is written, not only the one that ran out, because MainArcher picks the
    /// next arrow type from the installed counts in the data.
    /// </summary>
    public void UpdateInstalledArrow()
    {
        AssetData[] arrows = ArcheryData.Instance.Arrows;
        foreach (GameArrowButton button in GetComponentsInChildren<GameArrowButton>())
        {
            OptionButtonComponent optionButton = button.GetComponent<OptionButtonComponent>();
            if (optionButton == null || optionButton.Data == null)
            {
                continue;
            }
            AssetData arrow = arrows.FirstOrDefault(Item => Item.Name == optionButton.Data.Name);
            if (arrow != null)
            {
                // The HUD never shows below zero, so neither does the data.
                arrow.InstalledCount = Mathf.Max(0, optionButton.GetRemainingInstalledCount());
            }
        }
        ArcheryData.Instance.Arrows = arrows;
    }
}
