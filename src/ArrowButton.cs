/*
 * Keeps the arrow asset to offer. It starts with the Inspector value, then takes each Arrow-type
 * asset sent by OptionButtons.OnOptionButtonPress. A click toggles the highlight and the fade
 * canvas, raises the static OnArrowButtonPress with that asset, and plays the click sound.
 * BuyButton subscribes to that event to learn what to buy. The handlers use fields filled in
 * CollectComponent, so CollectComponent has to run before AddListners.
 */
using UnityEngine;

public class ArrowButton : StructuredBehaviour
{
    private SimpleButtonComponent Button;
    private UiHeilightComponent UiHeilightComponent;
    private UiFadeINOutComponent UiFadeInOutComponent;
    private UIAudioModule UiAudioModule;
    [SerializeField] private AssetData assetData;
    public delegate void ArrowButtonPress(AssetData data);
    /// <summary>
    /// The event is static, so one subscription covers every instance. RemoveListners must undo
    /// each AddListners subscription, or the event keeps a reference to handlers of disabled
    /// objects.
    /// </summary>
    public static event ArrowButtonPress OnArrowButtonPress;

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiHeilightComponent = GetComponent<UiHeilightComponent>();
        Button = GetComponent<SimpleButtonComponent>();
        UiFadeInOutComponent = GetComponent<UiFadeINOutComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void CommitProperies()
    {
        base.CommitProperies();
        UiFadeInOutComponent.FadeInCanvas.SwitchUIFadeInOut();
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
        DispatchOnArrowButtonPress(assetData);
        UiAudioModule.ClickSound();
    }

    private void OptionButtons_OnOptionButtonPress(AssetData data)
    {
        // Option presses for other asset types, such as bows, are ignored, so this button only
        // forwards arrow assets.
        if (data.assetType == AssetType.Arrow)
        {
            this.assetData = data;
        }
    }

    private void DispatchOnArrowButtonPress(AssetData data)
    {
        OnArrowButtonPress?.Invoke(data);
    }
}
