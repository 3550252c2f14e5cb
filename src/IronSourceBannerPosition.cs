/// <summary>
/// An enum of the banner positions.
/// </summary>
public enum IronSourceBannerPosition
{
	/// <summary>
	/// Top position.
	/// </summary>
	TOP = 1,

	/// <summary>
	/// Bottom position.
	/// </summary>
	BOTTOM = 2
}
