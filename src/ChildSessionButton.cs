/*
 * Carries one Sessions value, set in the Inspector or through the write-only Session property. On
 * click it raises the static OnChildSessionButtonPress with the value held at that moment. It
 * plays no swipe, sound or highlight of its own, even though its button is an animation button.
 */
using UnityEngine;

public class ChildSessionButton : StructuredBehaviour
{
    private UIAnimationButtonComponent button;
    private SessionButtonComponent sessionButtonComponent;
    [SerializeField]
    private Sessions _session;
    public delegate void ChildSessionButtonPress(Sessions session);
    public static event ChildSessionButtonPress OnChildSessionButtonPress;
    /// <summary>
    /// This property is write-only: other code can assign the session but cannot read it back from
    /// here.
    /// </summary>
    public Sessions Session { set => SetSession(value); }

    private void SetSession(Sessions session)
    {
        if (_session != session)
        {
            _session = session;
        }
    }

    public override void CollectComponent()
    {
        base.CollectComponent();
        button = GetComponent<UIAnimationButtonComponent>();
        sessionButtonComponent = GetComponent<SessionButtonComponent>();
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
        DispatchOnChildSessionButtonPress(_session);
    }

    private void DispatchOnChildSessionButtonPress(Sessions session)
    {
        OnChildSessionButtonPress?.Invoke(session);
    }
}
