/*
 * Opens the challenges screen. A click swipes in its window through UIAnimationButtonComponent,
 * which also hides the window shown before. It then toggles the highlight, plays the click sound
 * and finally raises the static OnChalangesButtonPressed with no payload. Listeners run after the
 * swipe call returns, so the new window is already recorded as the one shown.
 */
using UnityEngine;

public class ChalangesButton : StructuredBehaviour
{
    private UIAnimationButtonComponent UiAnimationButton;
    private UiHeilightComponent UiHeilightComponent;
    private UIAudioModule UiAudioModule;
    public delegate void ChalangesButtonPressed();
    public static event ChalangesButtonPressed OnChalangesButtonPressed;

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
        DispatchOnChalangesButtonPressed();
    }

    private void DispatchOnChalangesButtonPressed()
    {
        OnChalangesButtonPressed?.Invoke();
    }
}
