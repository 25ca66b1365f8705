/*
 * Plays its UIAnimationButtonComponent's swipe-in animation on each OnClick of the sibling
 * SimpleButtonComponent. Both components are fetched in CollectComponent, which has to run before
 * AddListners.
 */
using UnityEngine;

public class SessionBGButton : StructuredBehaviour
{
    private SimpleButtonComponent button;
    private UIAnimationButtonComponent uiAnimationCOmponent;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        uiAnimationCOmponent = GetComponent<UIAnimationButtonComponent>();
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
        uiAnimationCOmponent.SwipeInScreen();
    }
}
