// Stand-in for the IronSource ad SDK: the names of the ad units.
public class IronSourceAdUnits
{
    public static string REWARDED_VIDEO = "rewardedvideo";
    public static string INTERSTITIAL = "interstitial";
}
