// Stand-in for the Unity engine: the device's vibrator. It counts the vibrations for the host.
namespace UnityEngine
{
    public static class Handheld
    {
        public static int vibrationCount { get; private set; }

        public static void Vibrate()
        {
            vibrationCount++;
        }

        internal static void Reset()
        {
            vibrationCount = 0;
        }
    }
}
