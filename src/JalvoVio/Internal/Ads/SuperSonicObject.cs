/*
 * Wraps the IronSource interstitial SDK behind IAdEvents. InitSdk sets consent and starts the SDK.
 * OnEnable hooks static SDK events whose handlers only raise volatile flags, and Update drains
 * those flags one per frame. A close becomes an "AdsClosedCallback" message to this GameObject,
 * and load failures drive a retry counter that restarts whenever connectivity changes. Callers
 * poll IsFullScreenAdLoaded, call RequestInterstitial to load, and call ShowFullscreenAd to
 * display.
 */
using UnityEngine;
namespace JalvoVio.Internal.Ads
{
    public class SuperSonicObject : MonoBehaviour, IAdEvents
    {
        /// <summary>
        /// Set by SDK event handlers and cleared in Update, so the handlers themselves never touch
        /// game state.
        /// </summary>
        private volatile bool performClose;
        private volatile bool performFetchFailed;
        private volatile bool performClick;
        private volatile bool performShow;
        private volatile bool performFetchSuccess;
        private volatile bool performShowFailed;
        /// <summary>
        /// Counts consecutive load failures, capped at 20, and restarts at 1 when connectivity
        /// flips between failures.
        /// </summary>
        private int fetchFailedCounter;
        /// <summary>
        /// Starts true, so the first failure seen while online resets the counter to 1.
        /// </summary>
        private bool lastNoInternet = true;
        public void InitSdk(string id, string bannerId)
        {
            // A separate GameObject hosts IronSourceEvents, which raises the static events
            // subscribed in OnEnable.
            GameObject gameObject = new GameObject();
            gameObject.AddComponent<IronSourceEvents>();
            // Consent is passed before init.
            SetConsent(true);
            // Both rewarded video and interstitial units are initialised, though only interstitial
            // events are handled here.
            IronSource.Agent.init(id, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL);
            IronSource.Agent.validateIntegration();
        }
        private void OnEnable()
        {
            IronSourceEvents.onInterstitialAdReadyEvent += InterstitialAdReadyEvent;
            IronSourceEvents.onInterstitialAdLoadFailedEvent += InterstitialAdLoadFailedEvent;
            IronSourceEvents.onInterstitialAdShowSucceededEvent += InterstitialAdShowSucceededEvent;
            IronSourceEvents.onInterstitialAdShowFailedEvent += InterstitialAdShowFailedEvent;
            IronSourceEvents.onInterstitialAdClickedEvent += InterstitialAdClickedEvent;
            IronSourceEvents.onInterstitialAdOpenedEvent += InterstitialAdOpenedEvent;
            IronSourceEvents.onInterstitialAdClosedEvent += InterstitialAdClosedEvent;
        }
        /// <summary>
        /// Mirrors OnEnable so the static events drop their references to a disabled or destroyed
        /// component.
        /// </summary>
        private void OnDisable()
        {
            IronSourceEvents.onInterstitialAdReadyEvent -= InterstitialAdReadyEvent;
            IronSourceEvents.onInterstitialAdLoadFailedEvent -= InterstitialAdLoadFailedEvent;
            IronSourceEvents.onInterstitialAdShowSucceededEvent -= InterstitialAdShowSucceededEvent;
            IronSourceEvents.onInterstitialAdShowFailedEvent -= InterstitialAdShowFailedEvent;
            IronSourceEvents.onInterstitialAdClickedEvent -= InterstitialAdClickedEvent;
            IronSourceEvents.onInterstitialAdOpenedEvent -= InterstitialAdOpenedEvent;
            IronSourceEvents.onInterstitialAdClosedEvent -= InterstitialAdClosedEvent;
        }
        private void InterstitialAdLoadFailedEvent(IronSourceError error)
        {
            performFetchFailed = true;
            Debug.Log("SuperSonic:LoadFailed");
        }
        private void InterstitialAdShowSucceededEvent()
        {
            performShow = true;
            Debug.Log("SuperSonic:Show");
        }
        private void InterstitialAdShowFailedEvent(IronSourceError error)
        {
            // A failed show also counts as a close, so the closed message still goes out.
            performClose = true;
            performShowFailed = true;
            Debug.Log("SuperSonic:FailedShow");
        }
        private void InterstitialAdClickedEvent()
        {
            performClick = true;
            Debug.Log("SuperSonic:AdClicked");
        }
        private void InterstitialAdClosedEvent()
        {
            performClose = true;
            Debug.Log("SuperSonic:Close");
        }
        private void InterstitialAdReadyEvent()
        {
            performFetchSuccess = true;
            Debug.Log("SuperSonic:Fetched");
        }
        private void InterstitialAdOpenedEvent()
        {
        }
        private void OnApplicationPause(bool isPaused)
        {
            // Forwards the pause state so the SDK can track app focus.
            IronSource.Agent.onApplicationPause(isPaused);
        }
        /// <summary>
        /// The else-if chain handles only one flag per frame, in priority order. After a show
        /// failure, one frame sends the close message and the next clears performShowFailed.
        /// </summary>
        private void Update()
        {
            if (performClose)
            {
                performClose = false;
                // Invokes AdsClosedCallback on components of this same GameObject.
                SendMessage("AdsClosedCallback");
            }
            else if (performFetchFailed)
            {
                // Example: online failures raise the counter 1, 2, … up to 20. The first failure
                // after going offline raises it and then resets it to 1.
                if (fetchFailedCounter < 20)
                {
                    fetchFailedCounter++;
                }
                if (Singleton<NetworkChecker>.Instance.p_isConnectedToInternet)
                {
                    if (lastNoInternet)
                    {
                        fetchFailedCounter = 1;
                    }
                    lastNoInternet = false;
                }
                else
                {
                    if (!lastNoInternet)
                    {
                        fetchFailedCounter = 1;
                    }
                    lastNoInternet = true;
                }
                performFetchFailed = false;
            }
            else if (performClick)
            {
                performClick = false;
            }
            else if (performFetchSuccess)
            {
                performFetchSuccess = false;
            }
            else if (performShow)
            {
                performShow = false;
            }
            else if (performShowFailed)
            {
                performShowFailed = false;
            }
        }
        public void SetConsent(bool isConsentGiven)
        {
            IronSource.Agent.setConsent(isConsentGiven);
        }
        public void ApplicationQuitRequest()
        {
            Application.Quit();
        }
        public bool IsFullScreenAdLoaded()
        {
            return IronSource.Agent.isInterstitialReady();
        }
        public void ShowFullscreenAd()
        {
            Debug.Log("====>显示插屏");
            IronSource.Agent.showInterstitial();
        }
        public void RequestInterstitial()
        {
            // Skips loading when an ad is already ready. The result arrives later through the
            // ready or load-failed events.
            if (!IsFullScreenAdLoaded())
            {
                IronSource.Agent.loadInterstitial();
            }
        }
        public bool IsBannerLoaded()
        {
            // Banners are not served here. The banner members report nothing loaded and do
            // nothing.
            return false;
        }
        public void ShowBannerAd()
        {
        }
        public void HideBannerAd()
        {
        }
        public void RequestBanner()
        {
        }
    }
}
