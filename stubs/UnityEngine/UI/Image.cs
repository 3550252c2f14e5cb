// Stand-in for the Unity engine: a UI image; its colour and sprite are kept.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}
