// Stand-in for the Unity engine: the screen's width, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;

        internal static void Reset()
        {
            width = 1920;
        }
    }
}
