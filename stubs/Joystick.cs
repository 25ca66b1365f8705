// Stand-in for the Joystick Pack (Joystick, VariableJoystick): an on-screen stick driven by pointer events.
// The host drives it like the event system: OnPointerDown / OnDrag / OnPointerUp with a
// PointerEventData whose position is in the same units as the background's position.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private float handleRange = 1f;
    [SerializeField] private float deadZone = 0f;

    [SerializeField] protected RectTransform background = null;
    [SerializeField] protected RectTransform handle = null;

    private Vector2 input = Vector2.zero;

    public float Horizontal
    {
        get { return input.x; }
    }

    public float Vertical
    {
        get { return input.y; }
    }

    protected virtual void Start()
    {
        if (handle != null)
        {
            handle.anchoredPosition = Vector2.zero;
        }
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    /// <summary>
    /// Input is the pointer's offset from the background's centre in half-sizes of the background,
    /// kept inside the unit circle; a magnitude under the dead zone counts as none.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (background == null)
        {
            return;
        }
        Vector2 radius = background.sizeDelta / 2f;
        if (radius.x <= 0f || radius.y <= 0f)
        {
            return;
        }
        Vector2 centre = background.position;
        Vector2 offset = eventData.position - centre;
        input = new Vector2(offset.x / radius.x, offset.y / radius.y);
        HandleInput(input.magnitude, input.normalized, radius, null);
        if (handle != null)
        {
            handle.anchoredPosition = input * radius * handleRange;
        }
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        if (handle != null)
        {
            handle.anchoredPosition = Vector2.zero;
        }
    }

    /// <summary>Applies the dead zone and the unit-circle limit; subclasses may move the background.</summary>
    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > deadZone)
        {
            if (magnitude > 1f)
            {
                input = normalised;
            }
        }
        else
        {
            input = Vector2.zero;
        }
    }

    /// <summary>A screen point as an anchored position inside the joystick's own rect (relative to its position).</summary>
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        return screenPosition - (Vector2)transform.position;
    }
}

/// <summary>
/// The pack's run-time-mode joystick, here always in fixed mode: its mode enums (JoystickType,
/// AxisOptions) live in the game's Enums.cs, which the stand-ins cannot see, and nothing sets them.
/// </summary>
public class VariableJoystick : Joystick
{
}
