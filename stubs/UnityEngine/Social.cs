// Stand-in for the Unity engine: the social platform (leaderboards and achievements). There is no
// service behind it: signing in signs the local user in, and every other call answers success,
// with no scores or achievements to load.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser { get; private set; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(true);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback(new IScore[0]);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(new IAchievement[0]);
        }

        public static void ShowLeaderboardUI()
        {
        }

        public static void ShowAchievementsUI()
        {
        }

        internal static void Reset()
        {
            localUser = new LocalUser();
        }
    }
}
