/*
 * Answers gamepad queries through Unity's Input, from any connected joystick.
 */
using UnityEngine;

/// <summary>
/// Reads the gamepad through Input.
/// </summary>
public class PadController : MonoBehaviour
{
    public int PadCount()
    {
        return Input.GetJoystickNames().Length;
    }

    public bool KnownPad(int pad)
    {
        // pad must be below PadCount, or the array index throws; an empty name marks a slot with
        // no pad.
        return !string.IsNullOrEmpty(Input.GetJoystickNames()[pad]);
    }

    public bool isPressed(ControllerButtons button)
    {
        // Adds the enum value to JoystickButton0, so A is button 0 and DOWN is button 7.
        return Input.GetKey(KeyCode.JoystickButton0 + (int)button);
    }

    public bool isReleased(ControllerButtons button)
    {
        return Input.GetKeyUp(KeyCode.JoystickButton0 + (int)button);
    }

    public float getAnalog(ControllerAnalogs analog)
    {
        return Input.GetAxis(analog.ToString());
    }
}
