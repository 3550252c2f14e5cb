/*
 * Builds the start scene, then checks when the ad SDK object fetches and shows interstitials by
 * counting lines in the captured log. StartScreen must run first in each test: it fetches the
 * adapter and SDK components, sets the show-always switch, activates the scene and steps once. The
 * tests then make show or load requests, step the clock and read the log, SDK readiness or a
 * private counter.
 */
using System.Text.RegularExpressions;
using JalvoVio.Internal.Ads;
using UnityEngine;
using Xunit;

public class AdsTests : EngineTest
{
    AdAdapter adapter;
    SuperSonicObject sdk;

    void StartScreen(bool showAlways = false)
    {
        GameObject scene = Scenes.Start();
        adapter = Child(scene, "Ads").GetComponent<AdAdapter>();
        sdk = adapter.GetComponent<SuperSonicObject>();
        // Set before Activate and the first step, so the value is in place before the scene runs.
        adapter.m_showAlways = showAlways;
        Activate(scene);
        // One 0.1 s step lets start-up work, such as the first fetch, happen before a test reads
        // the log.
        EngineHost.Step(0.1f);
    }

    int Count(string pattern)
    {
        // Counts matches over the whole log captured since the test began, so a count includes
        // start-up lines too.
        return Regex.Matches(Log, pattern).Count;
    }

    [Fact]
    public void StartsTheSdkShowsEveryThirdRequestAndLoadsTheNextAfterClosing()
    {
        StartScreen();
        Assert.NotNull(Find<IronSourceEvents>());
        Assert.Contains("consent True", Log);
        Assert.Contains("integration valid", Log);
        Assert.True(IronSource.Agent.isInterstitialReady());

        // With show-always off, the first two requests show nothing and the third shows, giving
        // one Show line after three calls.
        adapter.ShowFullscreenAd();
        adapter.ShowFullscreenAd();
        Assert.Equal(0, Count("SuperSonic:Show"));
        adapter.ShowFullscreenAd();
        Assert.Equal(1, Count("SuperSonic:Show"));
        Assert.False(IronSource.Agent.isInterstitialReady());

        // The step after a show lets it close and reload; the second Fetched line is that reload,
        // the first came at start-up.
        EngineHost.Step(0.1f);
        Assert.True(IronSource.Agent.isInterstitialReady());
        Assert.Equal(2, Count("SuperSonic:Fetched"));
    }

    [Fact]
    public void ShowAlwaysShowsEachTimeAndNoLoadWhileOneIsReady()
    {
        StartScreen(true);
        // A load request while one ad is already ready adds no Fetched line beyond the start-up
        // one.
        sdk.RequestInterstitial();
        Assert.Equal(1, Count("SuperSonic:Fetched"));
        // Two rounds of show and step: with show-always on, each request shows, so two Show lines
        // appear.
        for (int i = 0; i < 2; i++)
        {
            adapter.ShowFullscreenAd();
            EngineHost.Step(0.1f);
        }
        Assert.Equal(2, Count("SuperSonic:Show"));
    }

    [Fact]
    public void OfflineAFailedShowStillClosesAndEachFailedLoadIsCounted()
    {
        // Reachability is set before the scene starts, so start-up runs offline and nothing
        // becomes ready.
        Application.internetReachability = NetworkReachability.NotReachable;
        StartScreen();
        Assert.False(IronSource.Agent.isInterstitialReady());
        // Showing straight through the SDK object with nothing ready logs one FailedShow.
        sdk.ShowFullscreenAd();
        Assert.Equal(1, Count("SuperSonic:FailedShow"));
        // After this step there are two LoadFailed lines, and the private counter below must read
        // 2.
        EngineHost.Step(0.1f);
        Assert.Equal(2, Count("SuperSonic:LoadFailed"));
        EngineHost.Step(0.1f);

        // Reads the private fetchFailedCounter by reflection, so renaming that field breaks this
        // test.
        var counter = typeof(SuperSonicObject).GetField("fetchFailedCounter", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        Assert.Equal(2, counter.GetValue(sdk));
        // The request comes before reachability returns; the step after it runs online and must
        // leave the counter at 1.
        sdk.RequestInterstitial();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        EngineHost.Step(0.1f);
        Assert.Equal(1, counter.GetValue(sdk));
    }

    [Fact]
    public void PauseGoesToTheSdkQuitQuitsAndADisabledObjectHearsNothing()
    {
        StartScreen();
        // EngineHost.Call sends the pause message by name, as the engine would.
        EngineHost.Call(sdk, "OnApplicationPause", true);
        Assert.Contains("IronSource: paused True", Log);
        sdk.ApplicationQuitRequest();
        Assert.True(Application.quitRequested);

        // Once the component is disabled, a show through the SDK agent must log no Show line.
        sdk.enabled = false;
        IronSource.Agent.showInterstitial();
        Assert.Equal(0, Count("SuperSonic:Show"));
    }
}
