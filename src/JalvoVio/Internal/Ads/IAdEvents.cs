namespace JalvoVio.Internal.Ads
{
    /// <summary>
    /// An interstitial ad network, as AdAdapter drives it.
    /// </summary>
    public interface IAdEvents
    {
        void InitSdk(string id, string bannerId);
        void RequestInterstitial();
        bool IsFullScreenAdLoaded();
        void ShowFullscreenAd();
    }
}
