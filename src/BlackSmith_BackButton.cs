/*
 * Leaves the blacksmith screen. A click swipes in its configured window, which hides the window
 * the shared swipe state last showed. It then toggles the highlight, plays the click sound and
 * calls AdManager.RequestBanner with false, the opposite of the true sent by BlackSmithButton. It
 * raises no event of its own.
 */
using UnityEngine;

public class BlackSmith_BackButton : StructuredBehaviour
{
    private UIAnimationButtonComponent UiAnimationButton;
    private UiHeilightComponent UiHeilightComponent;
    private UIAudioModule UiAudioModule;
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
        AdManager.Instance.RequestBanner(false);
    }
}
