/*
 * Each physics step sets the rotation from the joystick, with the X angle from Vertical × speedX
 * and the Y angle from Horizontal × speedY; a centred stick resets it.
 */
using UnityEngine;

public class JoystickPlayerExample : MonoBehaviour
{

    public float speedX;
    public float speedY;
    public VariableJoystick variableJoystick;
    public Rigidbody rb;

    public void FixedUpdate()
    {
        this.transform.rotation = Quaternion.Euler(
       variableJoystick.Vertical * speedX,
       variableJoystick.Horizontal * speedY, 0

        );
    }

}
