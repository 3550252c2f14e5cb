/// <summary>
/// Holds a leaderboard score together with the rank that goes with it.
/// </summary>
public struct RankingData
{
	public long m_score;
    public int m_rank;
    public RankingData(long score, int rank)
	{
		m_score = score;
        m_rank = rank;
	}
}
