// Stand-in for the Unity engine: a UI label; its text is kept.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
