// Stand-in for the Unity engine: a camera; only its background colour is kept.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }
}
