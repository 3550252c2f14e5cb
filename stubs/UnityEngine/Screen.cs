// Stand-in for the Unity engine: the screen's size, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
        }
    }
}
