/*
 * Turns each ScrollChanged call into the static OnScrolled event, which is skipped when it has no
 * subscribers.
 */
using UnityEngine;

public class ScrollValueChange : MonoBehaviour
{
    public delegate void Scrolled();

    public static event Scrolled OnScrolled;

    public void ScrollChanged()
    {
        DispatchOnScrolled();
    }

    private void DispatchOnScrolled()
    {
        OnScrolled?.Invoke();
    }
}
