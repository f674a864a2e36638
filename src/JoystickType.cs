/// <summary>
/// Three joystick modes: Fixed, Floating and Dynamic.
/// </summary>
public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}
