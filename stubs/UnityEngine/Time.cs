// Stand-in for the Unity engine: the game clock, advanced by EngineHost.Step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }

        public static double timeAsDouble { get; private set; }

        public static int frameCount { get; private set; }

        public static float time
        {
            get { return (float)timeAsDouble; }
        }

        /// <summary>The stand-in never scales time, so this is the game time.</summary>
        public static float unscaledTime
        {
            get { return (float)timeAsDouble; }
        }

        internal static void Advance(float delta)
        {
            deltaTime = delta;
            timeAsDouble += delta;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            timeAsDouble = 0;
            frameCount = 0;
        }
    }
}
