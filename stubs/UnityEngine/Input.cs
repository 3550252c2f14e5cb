// Stand-in for the Unity engine: input devices, fed by the host. A key held in one frame and let
// go before the next reads as released (GetKeyUp) in that next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static string[] joystickNames = new string[0];

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return heldLastFrame.Contains(key) && !held.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
        public static string[] GetJoystickNames() { return (string[])joystickNames.Clone(); }

        /// <summary>The host presses (true) or lets go of (false) a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetJoystickNames(params string[] names) { joystickNames = names; }

        internal static void EndFrame()
        {
            heldLastFrame = new HashSet<KeyCode>(held);
        }

        internal static void Reset()
        {
            held.Clear();
            heldLastFrame.Clear();
            axes.Clear();
            joystickNames = new string[0];
        }
    }
}
