/*
 * Polls a single touch once per frame and exposes its state as properties. It also toggles an
 * Escape state on the Escape key and raises a static event when that happens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputSettings : Singleton<InputSettings>
{
    public bool Clicked { get; private set; }
    public float ClickStationeryTime { get; private set; }

    public bool ClickMoved { get; private set; }
    public float ClickMovedDistance { get; private set; }

    public float ClickMovedDirection { get; private set; }

    public bool ClickEnded { get; private set; }

    public bool Escape { get; set; }
    public Ability EscapeButton { get; set; }

    public float distance = 5.0f;

    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float distanceMin = .5f;
    public float distanceMax = 15f;
    public Quaternion rotation { get; private set; }

    private float initialTouchTime;
    private Vector2 initialTouch;
    private Vector2 touchMoved;
    private float x;
    private float y;



    public delegate void MouseButtonDown(bool state);

    public delegate void EscapeButtonDown(bool state);


    public static event MouseButtonDown OnMouseButtonDown;

    public static event EscapeButtonDown OnEscapeButtonDown;

    void Awake()
    {
        EscapeButton = Ability.Enable;
    }

    void Update()
    {
        // Each of the three touch flags is true only in a frame where exactly one touch is in that
        // phase. With zero touches or two or more, all three are false.
        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Clicked = true;
                // The start position and time saved here are the baseline for the Moved values
                // below.
                initialTouch = Input.mousePosition;
                initialTouchTime = Time.time;
            }
            else
            {
                Clicked = false;
            }
        else
        {
            Clicked = false;
        }

        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                ClickMoved = true;
                ClickStationeryTime = Time.time - initialTouchTime;
                // This is the horizontal offset from the touch start, scaled by frame time. For
                // example, an offset of 200 pixels at deltaTime 0.02 gives 4, so the direction
                // clamps to 1.
                ClickMovedDistance = (Input.mousePosition.x - initialTouch.x) * Time.deltaTime;
                ClickMovedDirection = Mathf.Clamp(ClickMovedDistance, -1, 1);

                // x and y build up an orbit-style angle from the axis input. Only y is limited to
                // the range from yMinLimit to yMaxLimit.
                x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
                y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

                y = ClampAngle(y, yMinLimit, yMaxLimit);
            }
            else
            {
                ClickMoved = false;
            }
        else
        {
            ClickMoved = false;
        }

        if (Input.touchCount == 1)
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                ClickEnded = true;
                ClickStationeryTime = 0;
            }
            else
            {
                ClickEnded = false;
            }
        else
        {
            ClickEnded = false;
        }

        // The toggle happens only while EscapeButton is Enable, which Awake sets at startup.
        if (Input.GetKeyDown(KeyCode.Escape) && EscapeButton == Ability.Enable)
        {
            Escape = !Escape;
            DispatchOnEscapeButtonDown(Escape);
            Debug.Log(Escape + " ESC");
        }

    }

    /// <summary>
    /// Wraps the angle by 360 at most once and then clamps it. With the range -20 to 80, an input
    /// of 400 becomes 40 and stays 40, while -400 becomes -40 and is clamped to -20.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Returns true when an EventSystem raycast at the pointer position hits any UI element.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        System.Collections.Generic.List<RaycastResult> results = new System.Collections.Generic.List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    private void DispatchOnMouseButtonDown(bool state)
    {

        OnMouseButtonDown?.Invoke(state);

    }

    private void DispatchOnEscapeButtonDown(bool state)
    {

        OnEscapeButtonDown?.Invoke(state);

    }

}
