/*
 * A joystick whose pad appears where the finger lands and is dragged along whenever the handle is
 * pushed past a threshold.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicJoystick : Joystick {

    [SerializeField] private float moveThreshold = 1;
    public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = Mathf.Abs(value); } }

    protected override void Start()
    {
        // Passing the serialized value through the setter turns a negative inspector value
        // positive.
        MoveThreshold = moveThreshold;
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

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > moveThreshold)
        {
            // The pad shifts by the overshoot: threshold 1, magnitude 1.5, direction (1,0) and
            // radius (100,100) move it 50 units right.
            Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
            background.anchoredPosition += difference;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
