// Stand-in for the Unity engine: the transform of a UI element, centred on its pivot.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        /// <summary>Set by the host as the scene file would.</summary>
        public Vector2 sizeDelta;

        internal RectTransform()
        {
        }

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }
    }
}
