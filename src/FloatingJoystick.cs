/*
 * Hides the pad until a press, then shows it centred on the press point and hides it again on
 * release. Unlike the dynamic variant, the pad does not chase the finger.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FloatingJoystick : Joystick {

    protected override void Start()
    {
        base.Start();
        background.gameObject.SetActive(false);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
        background.gameObject.SetActive(true);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }
}
