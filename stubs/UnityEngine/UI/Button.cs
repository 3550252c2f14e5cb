// Stand-in for the Unity engine: a UI button; a tap is onClick.Invoke().
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
