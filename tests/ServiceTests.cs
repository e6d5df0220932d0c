/*
 * Checks the ads object and the analytics wrappers through the Advertisement flags and the log
 * text the tests inherit. It covers the single UnityAd instance, initialisation without a game id,
 * and when a rewarded view updates the XP text.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ServiceTests : SceneTest
{
    [Fact]
    public void OneAdsObjectShowsAnAdOnceInitialised()
    {
        UnityAd first = UnityAd.instance;
        // A second UnityAd with the same set-up leaves the first as instance and is dropped from
        // live.
        UnityAd second = new GameObject("UnityAd").AddComponent<UnityAd>(a => a.gameIdAndroid = "1234567");
        Assert.Same(first, UnityAd.instance);
        Assert.DoesNotContain(second, MonoBehaviour.live);

        UnityAd.instance.ShowAd();
        Assert.Contains("Advertisement shows an ad", log.ToString());
    }

    [Fact]
    public void AdWithoutAGameIdShowsNothingAndRetriesInitialisation()
    {
        // Clearing the instance and the flag lets an object with no game id become the instance
        // and start uninitialised.
        UnityAd.instance = null;
        Advertisement.isInitialized = false;
        UnityAd ad = new GameObject("UnityAd").AddComponent<UnityAd>();
        log.GetStringBuilder().Clear();
        ad.ShowAd();
        Assert.DoesNotContain("Advertisement shows", log.ToString());
        // Showing the ad tries initialisation again with the empty id, which reports False.
        Assert.Contains("Advertisement initialised with '': False", log.ToString());
    }

    [Fact]
    public void OnlyARewardedAdWatchedToTheEndRefreshesTheStats()
    {
        Text xpText = PlayUIController.instance.xpText;
        Assert.True(UnityAd.instance.IsRewardedAdAvailable());
        PlayerPrefs.SetInt("XP", 120);
        Advertisement.viewerResult = ShowResult.Skipped;
        UnityAd.instance.ShowRewardedAd();
        // A skipped view leaves the shown XP at 0 even though 120 is saved.
        Assert.Equal("0", xpText.text);

        Advertisement.viewerResult = ShowResult.Finished;
        Advertisement.isInitialized = false;
        UnityAd.instance.ShowRewardedAd();
        Assert.Equal("0", xpText.text);

        Assert.False(UnityAd.instance.IsRewardedAdAvailable());
        // A finished view shows the saved 120 only on this last call, after IsRewardedAdAvailable
        // has reported false. While uninitialised, the earlier call showed nothing.
        UnityAd.instance.ShowRewardedAd();
        Assert.Equal("120", xpText.text);
    }

    [Fact]
    public void AnalyticsWrappersSendTheirEvent()
    {
        UnityAnalytics.GameWinEvent();
        UnityAnalytics.TournamentTeamVSTeam("Brazil-Spain");
        // Each wrapper logs its event name with one parameter.
        Assert.Contains("Analytics event GameOver: gameover=win", log.ToString());
        Assert.Contains("Analytics event TournamentTeamVSTeam: countryVScountry=Brazil-Spain", log.ToString());
    }
}
