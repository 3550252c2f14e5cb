// Stand-in for the Unity engine: an achievement as the social platform hands it back.
namespace UnityEngine
{
    public interface IAchievement
    {
        string id { get; }
    }
}
