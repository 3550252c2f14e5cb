// Stand-in for the Unity engine: the application. It keeps what it was asked, for the host to read.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Set by the host; reachable by default.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The last link OpenURL was asked to open.</summary>
        public static string openedURL { get; private set; }

        /// <summary>True once Quit was asked.</summary>
        public static bool quitRequested { get; private set; }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        internal static void Reset()
        {
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            openedURL = null;
            quitRequested = false;
        }
    }
}
