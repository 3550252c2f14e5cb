// Stand-in for the IronSource ad SDK: the object that hands the SDK's callbacks to the game as
// static events.
using System;
using UnityEngine;

public class IronSourceEvents : MonoBehaviour
{
    public static event Action onInterstitialAdReadyEvent;
    public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent;
    public static event Action onInterstitialAdOpenedEvent;
    public static event Action onInterstitialAdClosedEvent;
    public static event Action onInterstitialAdShowSucceededEvent;
    public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
    public static event Action onInterstitialAdClickedEvent;

    internal static void InterstitialReady()
    {
        onInterstitialAdReadyEvent?.Invoke();
    }

    internal static void InterstitialLoadFailed(IronSourceError error)
    {
        onInterstitialAdLoadFailedEvent?.Invoke(error);
    }

    /// <summary>The ad opens, counts as shown and is closed by the player.</summary>
    internal static void InterstitialShown()
    {
        onInterstitialAdOpenedEvent?.Invoke();
        onInterstitialAdShowSucceededEvent?.Invoke();
        onInterstitialAdClosedEvent?.Invoke();
    }

    internal static void InterstitialShowFailed(IronSourceError error)
    {
        onInterstitialAdShowFailedEvent?.Invoke(error);
    }
}
