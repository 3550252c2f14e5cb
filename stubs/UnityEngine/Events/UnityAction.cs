// Stand-in for the Unity engine: a UI callback.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
