// Stand-in for the Unity engine: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        /// <summary>Calls the named method of this script, at any access level, after time seconds.</summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.Invoke(this, methodName, time);
        }
    }
}
