// Stand-in for the Unity engine: the scene's render settings; only the fog colour is kept.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static Color fogColor { get; set; } = Color.gray;
    }
}
