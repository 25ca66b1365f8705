/*
 * Swipes in the window set on its UIAnimationButtonComponent when clicked, with no highlight,
 * sound or event. Because the swipe state is shared, pressing it while that window is shown hides
 * it instead.
 */
using UnityEngine;

public class ChalangesScreenButton : StructuredBehaviour
{
    private UIAnimationButtonComponent UiAnimationButton;

    public override void CollectComponent()
    {
        base.CollectComponent();
        UiAnimationButton = GetComponent<UIAnimationButtonComponent>();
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
    }
}
