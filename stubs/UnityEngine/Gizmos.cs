// Stand-in for the Unity engine: editor gizmos. They are drawn only in the editor, so nothing here.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
