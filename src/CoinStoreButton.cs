/*
 * Store-entry button: after CollectComponent fetches the click, animation, highlight and audio
 * components from the same GameObject, each click plays the swipe-in animation, toggles the
 * highlight and plays the click sound, without raising any event of its own.
 */
using UnityEngine;
public class CoinStoreButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIAnimationButtonComponent UiAnimationButton;
    private UiHeilightComponent UiHeilightComponent;
    private UIAudioModule UiAudioModule;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        UiAnimationButton = GetComponent<UIAnimationButtonComponent>();
        UiHeilightComponent = GetComponent<UiHeilightComponent>();
        UiAudioModule = GetComponent<UIAudioModule>();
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
    /// <summary>
    /// Reads only fields set in CollectComponent, so that call must come first.
    /// </summary>
    private void ButtonAction()
    {
        UiAnimationButton.SwipeInScreen();
        UiHeilightComponent.SwitchHeilight();
        UiAudioModule.ClickSound();
    }
}
