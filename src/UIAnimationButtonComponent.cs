/*
 * Adds window swapping to SimpleButtonComponent. SwipeOutWindow is static, so every instance
 * shares one record of the window last swiped in. SwipeInScreen hides that window before showing
 * its own, and SwipeOutScreen hides it and clears the record.
 */
using MyBox;
using UnityEngine;

public class UIAnimationButtonComponent : SimpleButtonComponent
{
    [SerializeField] bool OverrideSwipeOutWindow;
    [ConditionalField(nameof(OverrideSwipeOutWindow)), SerializeField]
    UIAnimationModel OverridenSwipeOutWindow;
    [SerializeField] public UIAnimationModel SwipeInWindow;
    [SerializeField] static UIAnimationModel SwipeOutWindow;
    [SerializeField] bool MakeSwipeOutNull;

    public UIAnimationModel SwipeInScreen()
    {
        if (SwipeInWindow)
        {
            if (OverrideSwipeOutWindow)
            {
                // The overridden window takes the place of the shared record, so it is the one
                // hidden, whatever was shown before.
                SwipeOutWindow = OverridenSwipeOutWindow;
            }
            if (SwipeOutWindow!= null)
            {
                SwipeOutWindow.GetUIOutOfScreen();
                // Pressing again while its own window is shown toggles it off. For example, with
                // window A recorded and A pressed, A is hidden, the record is cleared and null is
                // returned.
                if (SwipeInWindow.Equals(SwipeOutWindow))
                {
                    SwipeOutWindow = null;
                    return null;
                }
            }
            SwipeOutWindow = SwipeInWindow;
            SwipeInWindow.GetUIInScreen();
            return SwipeInWindow;
        }
        Debug.LogError("SwipeScreensAre Null " + name);
        return null;
    }

    public void SwipeOutScreen()
    {
        if (SwipeOutWindow != null)
            SwipeOutWindow.GetUIOutOfScreen();
        SwipeOutWindow = null;
    }
}
