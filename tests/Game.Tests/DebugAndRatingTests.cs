/*
 * Checks that the build flag decides whether the debug switches force ads and the rating prompt,
 * and how the prompt counts app starts in PlayerPrefs and answers its buttons. StartScreen sets
 * the build flag and the DebugMode switch before activation, then steps once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DebugAndRatingTests : EngineTest
{
    GameObject scene;

    GameObject Prompt
    {
        get { return Child(scene, "RateMeLikeMe/RateHolder"); }
    }

    void StartScreen(bool debugBuild)
    {
        Debug.isDebugBuild = debugBuild;
        scene = Scenes.Start();
        // The DebugMode switch is always on here, so only the build flag decides whether it
        // reaches the ad and rating components.
        Child(scene, "DebugMode").GetComponent<DebugMode>().m_alwaysShowFullAds = true;
        Activate(scene);
        EngineHost.Step(0.1f);
    }

    [Fact]
    public void DebugBuildSwitchesForceTheAdsAndThePrompt()
    {
        StartScreen(true);
        Assert.True(Find<AdAdapter>().m_showAlways);
        Assert.True(Find<RateMeLikeMe>().m_showAlways);
        Assert.True(Prompt.activeSelf);
        Assert.NotNull(Find<DebugMode>());
    }

    [Fact]
    public void ReleaseBuildDestroysDebugModeAndLeavesTheSwitches()
    {
        StartScreen(false);
        Assert.Null(Find<DebugMode>());
        Assert.False(Find<AdAdapter>().m_showAlways);
        Assert.False(Find<RateMeLikeMe>().m_showAlways);
        Assert.False(Prompt.activeSelf);
    }

    [Fact]
    public void PromptAsksOnTheThirdStartOnly()
    {
        for (int start = 1; start <= 4; start++)
        {
            // Each pass rebuilds the engine and puts the saved start count back, so four passes
            // act like four app starts.
            int startTimes = PlayerPrefs.GetInt("RATE_ME_START_TIMES");
            EngineHost.Reset();
            PlayerPrefs.SetInt("RATE_ME_START_TIMES", startTimes);
            StartScreen(false);
            Assert.Equal(start, PlayerPrefs.GetInt("RATE_ME_START_TIMES"));
            Assert.Equal(start == 3, Prompt.activeSelf);
            Assert.False(PlayerPrefs.HasKey("RUN_START_TIMES"));
        }

        // Later hides the prompt; Rate hides it too and opens the store address.
        Child(Prompt, "LaterButton").GetComponent<Button>().onClick.Invoke();
        Assert.False(Prompt.activeSelf);
        Prompt.SetActive(true);
        Child(Prompt, "RateButton").GetComponent<Button>().onClick.Invoke();
        Assert.False(Prompt.activeSelf);
        Assert.Equal("https://example.com/store", Application.openedURL);
    }
}
