// Stand-in for the Unity engine: a scroll view; 1 is the top and 0 the bottom.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition = 1f;
    }
}
