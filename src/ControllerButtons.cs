/// <summary>
/// Gamepad buttons, in the order of the joystick button numbers.
/// </summary>
public enum ControllerButtons
{
    A,
    B,
    X,
    Y,
    LEFT,
    RIGHT,
    UP,
    DOWN
}
