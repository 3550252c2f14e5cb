/// <summary> The leaderboard Enum.
/// </summary>
public enum RCLeaderboard {
	/// <summary>
	/// The cubus mode leaderboard enum.
	/// </summary>
	CUBUS,

	/// <summary>
	/// The desertum mode leaderboard enum.
	/// </summary>
	DESERTUM,

	/// <summary>
	/// The sphaera mode leaderboard enum.
	/// </summary>
	SPHAERA,
}
