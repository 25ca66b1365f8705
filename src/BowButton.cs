/*
 * Bow counterpart of ArrowButton. It keeps the Inspector asset until an OptionButtons press
 * carries a Bow-type asset. A click toggles the highlight and fade, raises OnBowButtonPress with
 * the kept asset and plays the click sound. Unlike ArrowButton, it does not switch the fade canvas
 * during CommitProperies.
 */
using UnityEngine;

public class BowButton : StructuredBehaviour
{
    private SimpleButtonComponent Button;
    private UiHeilightComponent UiHeilightComponent;
    private UiFadeINOutComponent UiFadeInOutComponent;
    private UIAudioModule UiAudioModule;
    [SerializeField] private AssetData assetData;
    public delegate void BowButtonPress(AssetData data);
    /// <summary>
    /// BuyButton subscribes to this event, so the asset sent here becomes the one a later buy
    /// charges for.
    /// </summary>
    public static event BowButtonPress OnBowButtonPress;

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiHeilightComponent = GetComponent<UiHeilightComponent>();
        Button = GetComponent<SimpleButtonComponent>();
        UiFadeInOutComponent = GetComponent<UiFadeINOutComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        Button.OnClick += ButtonAction;
        OptionButtons.OnOptionButtonPress += OptionButtons_OnOptionButtonPress;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        Button.OnClick -= ButtonAction;
        OptionButtons.OnOptionButtonPress -= OptionButtons_OnOptionButtonPress;

    }

    private void ButtonAction()
    {
        UiHeilightComponent.SwitchHeilight();
        UiFadeInOutComponent.FadeInCanvas.SwitchUIFadeInOut();
        DispatchOnBowButtonPress(assetData);
        UiAudioModule.ClickSound();

    }

    private void OptionButtons_OnOptionButtonPress(AssetData data)
    {
        // Only bow assets replace the kept asset; arrows and other types leave it unchanged.
        if (data.assetType == AssetType.Bow)
        {
            this.assetData = data;
        };
    }

    private void DispatchOnBowButtonPress(AssetData data)
    {
        OnBowButtonPress?.Invoke(data);
    }


}
