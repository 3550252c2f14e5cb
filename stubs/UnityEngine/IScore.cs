// Stand-in for the Unity engine: a leaderboard score as the social platform hands it back.
namespace UnityEngine
{
    public interface IScore
    {
        long value { get; }
    }
}
