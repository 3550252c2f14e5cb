/*
 * Loads the start scene after setting EULAManager's private static first-visit flag by reflection,
 * then runs it for 0.3 s. Tests check when the EULA holder shows and when the social user gets
 * logged in. They also count the ranking login commands by parsing their run times out of the log.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : EngineTest
{
    GameObject scene;

    GameObject Holder
    {
        get { return Child(scene, "EULA/EULAHolder"); }
    }

    void StartScreen(bool firstVisit = true)
    {
        // The flag is a static field, so it is set by reflection before each scene load to control
        // whether the scene is treated as the first visit.
        typeof(EULAManager).GetField("isFirstTimeInStartScreen", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, firstVisit);
        scene = Activate(Scenes.Start());
        EngineHost.Run(0.3f, 0.1f);
    }

    float[] LoginTimes()
    {
        // Reads the time from each "Invoked Login on time" log line, in log order.
        return Regex.Matches(Log, @"Invoked Login on time ([\d.]+)").Select(m => float.Parse(m.Groups[1].Value)).ToArray();
    }

    [Fact]
    public void FirstStartShowsTheEulaAndAcceptingStoresItAndLogsIn()
    {
        StartScreen();
        Assert.True(Holder.activeSelf);
        Assert.False(Social.localUser.authenticated);

        Child(Holder, "AcceptButton").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("EULA_ACCEPTATION"));
        Assert.False(Holder.activeSelf);
        EngineHost.Run(0.2f, 0.1f);
        Assert.True(Social.localUser.authenticated);

        // The read button opens the EULA address through Application.OpenURL.
        Child(Holder, "ReadButton").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("https://example.com/eula", Application.openedURL);
    }

    [Theory]
    [InlineData("EULA_ACCEPTATION")]
    [InlineData("RUN_START_TIMES")]
    public void ReturningPlayerSkipsTheEulaAndLogsInOnTheFirstVisitOnly(string key)
    {
        // Either key set to 1 marks a returning player: the EULA stays hidden. Login happens only
        // when the first-visit flag is true. The reset clears state, so the key is set again for
        // the second half.
        PlayerPrefs.SetInt(key, 1);
        StartScreen();
        Assert.False(Holder.activeSelf);
        Assert.True(Social.localUser.authenticated);

        EngineHost.Reset();
        PlayerPrefs.SetInt(key, 1);
        StartScreen(false);
        Assert.False(Holder.activeSelf);
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void QueueRunsOneCommandATickWithinFourUnitsRefundedAfterOnePointTwoSeconds()
    {
        StartScreen();
        PlayServicesRanking ranking = RankingCloudAdapter.Instance.p_rankingInstance;
        // Six logins are queued at once. In the first second only four run, each more than 0.09 s
        // after the one before. The last two run only once more than 1.2 s have passed since the
        // first and second runs.
        for (int i = 0; i < 6; i++)
        {
            ranking.Login();
        }
        EngineHost.Run(1f, 0.1f);
        float[] times = LoginTimes();
        Assert.Equal(4, times.Length);
        Assert.All(times.Zip(times.Skip(1), (a, b) => b - a), gap => Assert.True(gap > 0.09f));

        EngineHost.Run(1f, 0.1f);
        times = LoginTimes();
        Assert.Equal(6, times.Length);
        Assert.True(times[4] > times[0] + 1.2f);
        Assert.True(times[5] > times[1] + 1.2f);
    }
}
