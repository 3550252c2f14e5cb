// Stand-in for the Unity engine: a sound; the stand-in plays nothing, so it is a blank placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
