/*
 * Throttles play-services calls: subclasses enqueue commands through QueueMethod, and a coroutine
 * started in Awake polls every 0.1 seconds, dispatching at most one command per tick to the
 * matching abstract Q method. Each command type has a cost, and a command runs only while the
 * costs in use plus its own stay below five. Each cost is released 1.2 seconds after its dispatch,
 * oldest first. Commands run strictly in queue order, so a head that does not fit holds back
 * everything behind it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class PlayQueueCommand : MonoBehaviour
{
	/// <summary>
	/// Keys both the cost table and the dispatch switch, so a new value needs an entry in
	/// m_quotesCost or the lookup throws once it is queued.
	/// </summary>
	protected enum CommandType
	{
        Login,
        ReportScore,
        UpdateRankings,
        ShowLeaderboards,
        ShowAchievements,
        AchievementIncrement,
        AchievementUnlock,
        AchievementReveal,
        LoadAchievements,
        UpdateRanking
	}

    /// <summary>
    /// A pending command whose m_params always holds three entries, with null for any argument not
    /// given.
    /// </summary>
    private struct MethodInfo
    {
        public CommandType m_type;
        public List<string> m_params;
    }

    /// <summary>
    /// A dispatched command and the unscaled time it ran, kept so its cost can be released later.
    /// </summary>
    private struct MethodInvokedInfo
    {
        public CommandType m_type;
        public float m_invokeTime;
    }

    /// <summary>
    /// The check uses strictly less than, so the summed cost in use never goes above four.
    /// </summary>
    private const int MAX_QUOTES_PER_SEC = 5;
    private const float REUSE_QUOTE_AFTER = 1.2f;

    private readonly Dictionary<CommandType, int> m_quotesCost = new Dictionary<CommandType, int>
    {
        { CommandType.Login, 1 },
        { CommandType.ReportScore, 2 },
        { CommandType.UpdateRankings, 1 },
        { CommandType.ShowLeaderboards, 1 },
        { CommandType.ShowAchievements, 1 },
        { CommandType.AchievementIncrement, 2 },
        { CommandType.AchievementUnlock, 2 },
        { CommandType.AchievementReveal, 2 },
        { CommandType.LoadAchievements, 1 },
        { CommandType.UpdateRanking, 1 }
    };
    private Queue<MethodInfo> m_methodQueued;
    private Queue<MethodInvokedInfo> m_invokedInfo;

    /// <summary>
    /// Sum of the costs of dispatched commands still inside their 1.2 second window.
    /// </summary>
    private int m_usingQuotes;

    protected abstract void QConnect();
    protected abstract void QSubmitScore(string leaderboardId, long scores);
    protected abstract void QShowLeaderboard(string leaderboardId);
    protected abstract void QShowLeaderboardsUI();
    protected abstract void QUpdateRankings();
    protected abstract void QUpdateRanking(string leaderboardId);

    protected abstract void QShowAchievements();
    protected abstract void QAchievementIncrement(string achievementId, int numSteps);
    protected abstract void QAchievementUnlock(string achievementId);
    protected abstract void QAchievementReveal(string achievementId);
    protected abstract void QLoadAchievements();

    void Awake()
    {
        m_methodQueued = new Queue<MethodInfo>();
        m_invokedInfo = new Queue<MethodInvokedInfo>();

        // The queues must exist before the loop runs, and QueueMethod uses them too, so nothing
        // may be queued before Awake.
        StartCoroutine(PlaySevicesUpdate());
    }

    IEnumerator PlaySevicesUpdate()
    {
        while (true)
        {
            CheckQuotes();
            if (m_methodQueued.Count > 0)
            {
                CallMethodFromQueue();
            }

            // WaitForSeconds follows Time.timeScale, so the loop pauses at a timeScale of zero,
            // while the window itself is measured in unscaled time.
            yield return new WaitForSeconds(0.1f);
        }
    }

    protected void OnEnable()
    {
    }
	
    protected void OnDisable()
    {
    }

    /// <summary>
    /// Frees at most one entry per call; entries are queued in time order, so the head is always
    /// the first to expire.
    /// </summary>
    private void CheckQuotes()
    {
        if (m_invokedInfo.Count > 0)
        {
            MethodInvokedInfo invoked = m_invokedInfo.Peek();
            if (Time.unscaledTime > (invoked.m_invokeTime + REUSE_QUOTE_AFTER))
            {
                m_invokedInfo.Dequeue();
                m_usingQuotes -= m_quotesCost[invoked.m_type];
            }
        }
    }

    private void CallMethodFromQueue()
    {
        MethodInfo info = m_methodQueued.Peek();

        // With one ReportScore in use (2), a second ReportScore gives 2+2=4 and runs; a Login
        // after it would make 5 and waits until the first cost is freed.
        if ((m_usingQuotes + m_quotesCost[info.m_type]) < MAX_QUOTES_PER_SEC)
        {
            m_methodQueued.Dequeue();
            m_usingQuotes += m_quotesCost[info.m_type];
            m_invokedInfo.Enqueue(new MethodInvokedInfo {m_type = info.m_type, m_invokeTime = Time.unscaledTime});

            Debug.Log("Invoked " + info.m_type + " on time " + Time.unscaledTime);

            switch (info.m_type)
            {
                case CommandType.Login:
                    QConnect();
                    break;
                case CommandType.ReportScore:
                    // The second parameter must be text that long.Parse accepts.
                    QSubmitScore(info.m_params[0], long.Parse(info.m_params[1]));
                    break;
                case CommandType.ShowLeaderboards:
                    // A null leaderboard id opens the UI for all leaderboards.
                    if (info.m_params[0] == null) QShowLeaderboardsUI();
                    else QShowLeaderboard(info.m_params[0]);
                    break;
                case CommandType.UpdateRankings:
                    QUpdateRankings();
                    break;
                case CommandType.UpdateRanking:
                    QUpdateRanking(info.m_params[0]);
                    break;
                case CommandType.ShowAchievements:
                    QShowAchievements();
                    break;
                case CommandType.AchievementIncrement:
                    QAchievementIncrement(info.m_params[0], int.Parse(info.m_params[1]));
                    break;
                case CommandType.AchievementReveal:
                    QAchievementReveal(info.m_params[0]);
                    break;
                case CommandType.AchievementUnlock:
                    QAchievementUnlock(info.m_params[0]);
                    break;
                case CommandType.LoadAchievements:
                    QLoadAchievements();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Arguments not given stay null; ReportScore and AchievementIncrement need param2 set.
    /// </summary>
    protected void QueueMethod(CommandType command, string param1 = null, string param2 = null, string param3 = null)
    {
        m_methodQueued.Enqueue(new MethodInfo { m_type = command, m_params = new List<string> { param1, param2, param3} });
    }
}
