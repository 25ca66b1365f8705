/// <summary>
/// Adds nothing; all of its behaviour comes from the Joystick base class.
/// </summary>
public class FixedJoystick : Joystick {



}
