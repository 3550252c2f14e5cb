/// <summary>
/// Gamepad sticks; each name is its input axis.
/// </summary>
public enum ControllerAnalogs
{
    LEFTX,
    LEFTY,
    RIGHTX,
    RIGHTY
}
