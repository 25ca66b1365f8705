/*
 * Plays the swipe-in animation of its UIAnimationButtonComponent whenever the sibling
 * SimpleButtonComponent raises OnClick. CollectComponent must find both components before
 * AddListners subscribes.
 */
using UnityEngine;

public class PullLevelScreenButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIAnimationButtonComponent UiAnimationComponent;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        UiAnimationComponent = GetComponent<UIAnimationButtonComponent>();
    }

    public override void AddListners()
    {
        base.AddListners();
        button.OnClick += ButtonCall;
    }

    public override void RemoveListners()
    {
        base.RemoveListners();
        button.OnClick -= ButtonCall;
    }

    private void ButtonCall()
    {
        UiAnimationComponent.SwipeInScreen();
    }
}
