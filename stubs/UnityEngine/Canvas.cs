// Stand-in for the Unity engine: a UI canvas. Layout is not computed, so forcing an update does nothing.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases()
        {
        }
    }
}
