// Stand-in for the Unity engine: a sprite; the stand-in draws nothing, so it is a blank placeholder.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
