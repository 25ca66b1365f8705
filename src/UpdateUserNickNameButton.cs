/*
 * A button that saves the nickname typed in userNikNameField. Non-empty input is stored through
 * UpdateUserNickName, the highlight switches, the enclosing zoom panel zooms out and
 * OnNikNameUpdated is raised. Empty input makes the highlight blink instead.
 */
using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;

public class UpdateUserNickNameButton : UpdateUser
{
    public delegate void NikNameUpdtaed();
    public static event NikNameUpdtaed OnNikNameUpdated;

    SimpleButtonComponent button;
    UIZoomInOutComponent zoomINOutComponent;
    UiHeilightComponent uiHeilightComponent;

    [SerializeField]
    InputField userNikNameField;

    public override void CollectComponent()
    {
        base.CollectComponent();
        zoomINOutComponent = GetComponentInParent<UIZoomInOutComponent>();
        button = GetComponent<SimpleButtonComponent>();
        // When a name is already stored, the enclosing zoom panel is destroyed.
        // GetComponentInParent also checks this object, so this button is removed along with it.
        if (!string.IsNullOrEmpty(ArcheryData.Instance.ArcherName))
        {
            Destroy(zoomINOutComponent.gameObject);
        }
        uiHeilightComponent = GetComponent<UiHeilightComponent>();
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

    void ButtonAction()
    {
        if (!string.IsNullOrEmpty(userNikNameField.text))
        {
            UpdateUserNickName(userNikNameField.text);
            uiHeilightComponent.SwitchHeilight();
            zoomINOutComponent.ZoomOut();
            DispatchOnNikNameUpdated();
        }
        else
        {
            uiHeilightComponent.SwitchBlinkedHeilight();
        }

    }

    void DispatchOnNikNameUpdated()
    {
        // The null-conditional call skips raising the event when nobody has subscribed.
        OnNikNameUpdated?.Invoke();
    }
}
