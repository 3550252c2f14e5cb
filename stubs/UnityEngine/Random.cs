// Stand-in for the Unity engine: the game's random numbers, seeded with InitState.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>0 to 1, both included.</summary>
        public static float value
        {
            get { return (float)(generator.Next(0x1000001) / (double)0x1000000); }
        }

        public static float Range(float min, float max)
        {
            return min + value * (max - min);
        }

        /// <summary>min included, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }
}
