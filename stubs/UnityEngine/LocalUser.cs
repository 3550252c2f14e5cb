// Stand-in for the Unity engine: the player on the social platform. Signing in always succeeds.
using System;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; internal set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
