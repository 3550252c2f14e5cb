// Stand-in for the Unity engine: hides a field in the inspector; it has no effect at run time.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
