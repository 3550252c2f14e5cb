// Stand-in for the Unity engine: the key codes of a gamepad's buttons.
namespace UnityEngine
{
    public enum KeyCode
    {
        JoystickButton0 = 330,
        JoystickButton1,
        JoystickButton2,
        JoystickButton3,
        JoystickButton4,
        JoystickButton5,
        JoystickButton6,
        JoystickButton7
    }
}
