/*
 * Subscribes to the OnClick of its own UIAnimationButtonComponent and answers each click with that
 * same component's swipe-in animation. The listener is removed again in RemoveListners.
 */
using UnityEngine;

public class SessionButton : StructuredBehaviour
{
    private UIAnimationButtonComponent button;
    private UiHeilightComponent heilightComponent;
    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<UIAnimationButtonComponent>();
        heilightComponent = GetComponent<UiHeilightComponent>();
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
        button.SwipeInScreen();
    }
}
