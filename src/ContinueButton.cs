/*
 * Raises a static event when its button is clicked, after playing the swipe animation. The
 * listener overrides subscribe and unsubscribe the same handler as a pair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ContinueButton : StructuredBehaviour
{
    [SerializeField] private UIAnimationButtonComponent UIanimationButtonComponent;
    private SimpleButtonComponent button;


    public delegate void ContinueButtonPressed();


    /// <summary>
    /// Because the event is static, subscribers must remove their handlers themselves, or they stay
    /// referenced.
    /// </summary>
    public static event ContinueButtonPressed OnContinueButtonPressed;

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<SimpleButtonComponent>();
        UIanimationButtonComponent = GetComponent<UIAnimationButtonComponent>();
    }

    public override void Begin()
    {
        base.Begin();
        // Once the tutorial has been seen, the In flag on the object that SwipeInScreen returns is
        // set to false.
        if (ArcheryAppData.ArcheryData.Instance.TutorialSeen) UIanimationButtonComponent.SwipeInScreen().In = false;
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
        UIanimationButtonComponent.SwipeInScreen();
        UIanimationButtonComponent.SwipeInScreen();
        DispatchOnContinueButtonPressed();
    }

    private IEnumerator Destroy()
    {
        yield return new WaitForSeconds(2f);
    }

    private void DispatchOnContinueButtonPressed()
    {
        OnContinueButtonPressed?.Invoke();
    }
}
