// Stand-in for the Unity engine: how a curve is read before its first and after its last key.
namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Clamp = 1,
        Loop = 2,
        PingPong = 4
    }
}
