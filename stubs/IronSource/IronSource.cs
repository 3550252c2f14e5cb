// Stand-in for the IronSource ad SDK. There is no ad network: a load makes an interstitial ready
// at once, or fails while Application.internetReachability is NotReachable; showing a ready
// interstitial opens and closes it at once; showing none fails.
using UnityEngine;

public class IronSource
{
    static readonly IronSource agent = new IronSource();

    bool interstitialReady;
    bool consent;

    public static IronSource Agent
    {
        get { return agent; }
    }

    /// <summary>Starts a new session: nothing is loaded yet.</summary>
    public void init(string appKey, params string[] adUnits)
    {
        interstitialReady = false;
        Debug.Log("IronSource: init " + appKey + " with " + string.Join(", ", adUnits) + ", consent " + consent);
    }

    public void validateIntegration()
    {
        Debug.Log("IronSource: integration valid");
    }

    public void setConsent(bool consent)
    {
        this.consent = consent;
    }

    public void onApplicationPause(bool isPaused)
    {
        Debug.Log("IronSource: paused " + isPaused);
    }

    public void loadInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            IronSourceEvents.InterstitialLoadFailed(new IronSourceError(520, "No internet connection"));
            return;
        }
        interstitialReady = true;
        IronSourceEvents.InterstitialReady();
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void showInterstitial()
    {
        if (!interstitialReady)
        {
            IronSourceEvents.InterstitialShowFailed(new IronSourceError(509, "No ads to show"));
            return;
        }
        interstitialReady = false;
        IronSourceEvents.InterstitialShown();
    }
}
