/*
 * Arrow option on the configuration screen that reacts to the static ConfigButton and RefillButton
 * events. When a config button reports this button's asset, it toggles the highlight, refreshes
 * the cached data and rebroadcasts the asset through OnConfigArrowOptionButtonPressed. A refill of
 * this asset updates the shown count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfigArrowOptionButton : OptionButtons
{
    public delegate void ConfigArrowOptionButtonPressed(AssetData data);
    public static event ConfigArrowOptionButtonPressed OnConfigArrowOptionButtonPressed;

    /// <summary>
    /// Does not call the base, so the base's buy-event subscription is never made for this button.
    /// </summary>
    public override void AddListners()
    {
        Button.OnClick += ButtonCall;
        ConfigButton.OnConfigButtonPressed += HandleOnConfigButtonPressed;
        RefillButton.OnRefillButtonPressed += HadleOnRefillButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        ConfigButton.OnConfigButtonPressed -= HandleOnConfigButtonPressed;
        RefillButton.OnRefillButtonPressed -= HadleOnRefillButtonPressed;
    }

    /// <summary>
    /// Left empty so that inherited clicks give highlight and sound without raising
    /// OnOptionButtonPress.
    /// </summary>
    protected override void DispatchOnOptionButtonChanged(AssetData data)
    {
    }

    private void HandleOnConfigButtonPressed(AssetData data, int capacity)
    {
        if (data.Name == dataInButton.Name)
        {
            UiHilightComponent.SwitchHeilight();
            dataInButton = OptionButtonComponent.Data;
            DispatchOnConfigArrowOptionButtonPressed(data);
        }
    }


    private void HadleOnRefillButtonPressed(int filledArrow, int raminingArrow, AssetData data)
    {
        if (data.Name == OptionButtonComponent.Data.Name)
        {
            OptionButtonComponent.SetCount(1, raminingArrow);
        }
    }

    private void DispatchOnConfigArrowOptionButtonPressed(AssetData data)
    {
        OnConfigArrowOptionButtonPressed?.Invoke(data);
    }
}
