/*
 * Back button for the configuration screen: each click plays the swipe-in animation, toggles the
 * highlight, plays the click sound and then raises the static OnConfigScreenBackBTPressed event,
 * leaving the reaction to whichever objects subscribed.
 */
using UnityEngine;
using TMPro;
public class ConfigScreen_BackButton : StructuredBehaviour
{
    public delegate void ConfigScreenBackBTPressed();
    public static event ConfigScreenBackBTPressed OnConfigScreenBackBTPressed;

    private SimpleButtonComponent button;
    private UIAnimationButtonComponent uiAnimationComponent;
    private UiHeilightComponent uiHelightComponent;
    private UIAudioModule uiAudioModule;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAnimationComponent = GetComponent<UIAnimationButtonComponent>();
        uiHelightComponent = GetComponent<UiHeilightComponent>();
        uiAudioModule = GetComponent<UIAudioModule>();
    }
    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonAction;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonAction;
    }
    private void ButtonAction()
    {
        uiAnimationComponent.SwipeInScreen();
        uiHelightComponent.SwitchHeilight();
        uiAudioModule.ClickSound();
        // Raised last, so listeners run after this button's own feedback has started; with no
        // subscribers the null-conditional call does nothing.
        DispatchOnConfigScreenBackBTPressed();
    }
    private void DispatchOnConfigScreenBackBTPressed()
    {
        OnConfigScreenBackBTPressed?.Invoke();
    }
}
