/*
 * Carries out ranking and achievement commands through Unity's Social API. Login only queues a
 * command through the base class's QueueMethod. Each protected Q method starts one asynchronous
 * Social call, and its callback just logs success or a count, so no result is kept here.
 */
using UnityEngine;

/// <summary>
/// Rankings and achievements on the platform's social service, called through the command queue.
/// </summary>
public class PlayServicesRanking : PlayQueueCommand
{
    [SerializeField] LeaderboardCfg[] m_leaderboards = new LeaderboardCfg[0];

    public void Login()
    {
        QueueMethod(CommandType.Login);
    }

    protected override void QConnect()
    {
        Social.localUser.Authenticate(success => Debug.Log("Login success: " + success));
    }

    protected override void QSubmitScore(string leaderboardId, long scores)
    {
        Social.ReportScore(scores, leaderboardId, success => Debug.Log("Score reported: " + success));
    }

    protected override void QShowLeaderboard(string leaderboardId)
    {
        Social.ShowLeaderboardUI();
    }

    protected override void QShowLeaderboardsUI()
    {
        Social.ShowLeaderboardUI();
    }

    protected override void QUpdateRankings()
    {
        // Loads each configured leaderboard in turn; with the default empty array nothing is
        // loaded.
        foreach (LeaderboardCfg leaderboard in m_leaderboards)
        {
            QUpdateRanking(leaderboard.leaderboardId);
        }
    }

    protected override void QUpdateRanking(string leaderboardId)
    {
        Social.LoadScores(leaderboardId, scores => Debug.Log("Scores of " + leaderboardId + ": " + scores.Length));
    }

    protected override void QShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    protected override void QAchievementIncrement(string achievementId, int numSteps)
    {
        // numSteps is passed on as the progress value.
        Social.ReportProgress(achievementId, numSteps, success => Debug.Log("Achievement incremented: " + success));
    }

    protected override void QAchievementUnlock(string achievementId)
    {
        // A progress of 100 completes the achievement.
        Social.ReportProgress(achievementId, 100.0, success => Debug.Log("Achievement unlocked: " + success));
    }

    protected override void QAchievementReveal(string achievementId)
    {
        // A progress of 0 reveals the achievement without adding any progress.
        Social.ReportProgress(achievementId, 0.0, success => Debug.Log("Achievement revealed: " + success));
    }

    protected override void QLoadAchievements()
    {
        Social.LoadAchievements(achievements => Debug.Log("Achievements: " + achievements.Length));
    }
}
