/// <summary>
/// An enum of the banner sizes.
/// </summary>
public enum IronSourceBannerSize {

	/// <summary>
	/// Standard banner.
	/// </summary>
	BANNER = 1,

	/// <summary>
	/// Large banner.
	/// </summary>
	LARGE_BANNER = 2,

	/// <summary>
	/// Medium rectangle banner.
	/// </summary>
	RECTANGLE_BANNER = 3,

	/// <summary>
	/// Tablet banner.
	/// </summary>
	[System.Obsolete]
	TABLET_BANNER = 4,

	/// <summary>
	/// Smart sizing banner.
	/// </summary>
	SMART_BANNER = 5
}
