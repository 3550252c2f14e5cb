using UnityEngine;

/// <summary>
/// Gives the game its rankings service, added to this GameObject.
/// </summary>
public class RankingCloudAdapter : Singleton<RankingCloudAdapter>
{
    private PlayServicesRanking m_rankingInstance;

    public PlayServicesRanking p_rankingInstance
    {
        get { return m_rankingInstance; }
    }

    protected override void Awakened()
    {
        m_rankingInstance = gameObject.AddComponent<PlayServicesRanking>();
    }
}
