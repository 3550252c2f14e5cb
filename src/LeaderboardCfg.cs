using UnityEngine;
using System;

/// <summary>
/// Leaderboard config struct.
/// </summary>
[Serializable]
public struct LeaderboardCfg
{
	/// <summary>
	/// The rc enum for the leaderboard.
	/// </summary>
	public RCLeaderboard leaderboardEnum;

	/// <summary>
	/// The leaderboard name.
	/// </summary>
	public string leaderboardName;

	/// <summary>
	/// The leaderboard identifier.
	/// </summary>
	public string leaderboardId;
}
