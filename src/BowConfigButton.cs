/*
 * Shows the currently configured bow and opens the bow selection. A click toggles its zoom
 * component, plays the click sound and raises OnBowConfigButtonPressed. The sprite on
 * BowConfigButtonComponent follows two sources, a BowConfigSelectButton choice and a PlayButton
 * press, and whichever arrives last wins. All fields are read from this GameObject in
 * CollectComponent, which has to run before AddListners.
 */
using UnityEngine;

public class BowConfigButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIZoomInOutComponent zoomInOutComponent;
    [SerializeField]
    BowConfigButtonComponent bowConfigComponent;
    public delegate void BowConfigButtonPressed();
    public static event BowConfigButtonPressed OnBowConfigButtonPressed;
    private UIAudioModule uiAudioModule;

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        zoomInOutComponent = GetComponent<UIZoomInOutComponent>();
        // This replaces whatever was assigned in the Inspector, so the component must sit on this
        // same GameObject.
        bowConfigComponent = GetComponent<BowConfigButtonComponent>();
        uiAudioModule= GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed += HandleOnBowConfigOptionButtonPressed;
        PlayButton.OnPlayButtonPressed += HandleOnPlayButtonPressed;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
        BowConfigSelectButton.OnBowConfigOptionButtonPressed -= HandleOnBowConfigOptionButtonPressed;
        PlayButton.OnPlayButtonPressed -= HandleOnPlayButtonPressed;
    }

    private void ButtonAction()
    {
        zoomInOutComponent.SwitchSelf();
        uiAudioModule.ClickSound();
        DispatchOnBowConfigButtonPressed();
    }

    private void HandleOnBowConfigOptionButtonPressed(AssetData data)
    {
        this.bowConfigComponent.BowSprite = data.Image;
    }
    private void HandleOnPlayButtonPressed(AssetData data)
    {
        // PlayButton may send no asset, and in that case the shown sprite is kept. The option
        // handler above has no such check.
        if (data)
        {
            this.bowConfigComponent.BowSprite = data.Image;
        }
    }

    private void DispatchOnBowConfigButtonPressed()
    {
        OnBowConfigButtonPressed?.Invoke();
    }
}
