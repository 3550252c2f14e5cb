/// <summary> An enum for the different upgrades.</summary>
public enum UpgradeEnum {
	/// <summary>
	/// Implicit values follow declaration order, so new upgrades go at the end.
	/// </summary>
	Battery,
	Magnet,
	Coins,
	Multiplier
}
