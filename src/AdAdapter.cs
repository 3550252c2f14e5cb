using UnityEngine;
using JalvoVio.Internal.Ads;

/// <summary>
/// Starts the ad network on its GameObject and shows an interstitial every m_showEvery-th time
/// the game asks for one.
/// </summary>
public class AdAdapter : MonoBehaviour
{
    public bool m_showAlways;

    [SerializeField] string m_appKey;
    [SerializeField] string m_bannerId;
    [SerializeField] int m_showEvery = 3;

    IAdEvents m_adEvents;
    int m_showRequests;

    void Start()
    {
        m_adEvents = GetComponent<IAdEvents>();
        m_adEvents.InitSdk(m_appKey, m_bannerId);
        m_adEvents.RequestInterstitial();
    }

    public void ShowFullscreenAd()
    {
        m_showRequests++;
        if ((m_showAlways || m_showRequests % m_showEvery == 0) && m_adEvents.IsFullScreenAdLoaded())
        {
            m_adEvents.ShowFullscreenAd();
        }
    }

    /// <summary>
    /// Sent by the ad network's object when an interstitial has closed or failed to show.
    /// </summary>
    void AdsClosedCallback()
    {
        m_adEvents.RequestInterstitial();
    }
}
