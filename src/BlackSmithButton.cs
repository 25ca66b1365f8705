/*
 * Opens the blacksmith screen. A click swipes in the window set on its UIAnimationButtonComponent,
 * toggles the highlight, plays the click sound and asks AdManager for a banner with true. It then
 * raises the static OnBlackSmithButtonPressed, which has no payload.
 */
using UnityEngine;

public class BlackSmithButton : StructuredBehaviour
{
    private UIAnimationButtonComponent UiAnimationButton;
    private UiHeilightComponent UiHeilightComponent;
    private UIAudioModule UiAudioModule;
    public delegate void BlackSmithButtonPressed();
    public static event BlackSmithButtonPressed OnBlackSmithButtonPressed;

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiAnimationButton = GetComponent<UIAnimationButtonComponent>();
        UiHeilightComponent = GetComponent<UiHeilightComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
    }

    public override void AddListners()
    {
        base.AddListners();
        UiAnimationButton.OnClick += ButtonAction;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        UiAnimationButton.OnClick -= ButtonAction;
    }

    private void ButtonAction()
    {
        UiAnimationButton.SwipeInScreen();
        UiHeilightComponent.SwitchHeilight();
        UiAudioModule.ClickSound();
        // BlackSmith_BackButton makes the same call with false.
        AdManager.Instance.RequestBanner(true);
        DispatchOnBlackSmithButtonPressed();
    }

    private void DispatchOnBlackSmithButtonPressed()
    {
        OnBlackSmithButtonPressed?.Invoke();
    }
}
