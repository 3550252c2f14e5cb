// Stand-in for the Unity engine: a running coroutine.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int yieldFrame;
        internal bool stopped;
    }
}
