using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Joins AdsManager as the example does: scene 0, a GameObject named "AdsManager" holding the
/// component, every ad unit id set to its own name, and frames run by hand.
/// </summary>
public abstract class AdsTest
{
    /// <summary>
    /// Console output is redirected here for the whole test, and Printed drains it.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    protected readonly GameObject host;
    protected readonly AdsManager ads;
    protected bool quit;

    protected AdsTest()
    {
        // Reset runs first so that GameObjects, queued frame actions, prefs and SDK flags left by
        // an earlier test do not leak in. Reset also nulls the static backing field of
        // Application.quitting, so quit handlers from earlier test instances are dropped before
        // this one adds its own.
        Engine.Reset();
        Console.SetOut(output);
        // The ad type and the level-failed flag are cleared so that each test starts with no ad
        // awaited and no failed level.
        AdsManager.AdType = null;
        AdsTypeAndDefaultSetting.islevelFailed = false;
        // Each of these public static fields gets its own name as its value. Printed lines
        // therefore show which id an ad used; for example, the top-left banner prints "AdMob
        // banner AdmobBannerIdTopLeft shown".
        foreach (var field in typeof(AdsManager).GetFields(BindingFlags.Public | BindingFlags.Static))
            if (field.Name != "zoneId" && field.Name != "AdType") field.SetValue(null, field.Name);
        Application.quitting += () => quit = true;
        host = new GameObject("AdsManager");
        ads = host.AddComponent<AdsManager>();
    }

    /// <summary>
    /// One call runs the actions queued before it. Actions queued while it runs wait for the next
    /// call, so a Unity Ads show reports its result on the first Frame and its placement becomes
    /// ready again only on the second.
    /// </summary>
    protected static void Frame() => Engine.RunFrame();

    /// <summary>
    /// What was printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string printed = output.ToString();
        // Clearing the builder makes the next Printed call return only what was written after this
        // one.
        output.GetStringBuilder().Clear();
        return printed;
    }
}

public class ManagerTests : AdsTest
{
    [Fact]
    public void FirstManagerStaysAndLaterCopiesGo()
    {
        // AddComponent runs Awake at once, so the second manager's whole GameObject is already
        // destroyed when the next assert runs.
        var copy = new GameObject("AdsManager").AddComponent<AdsManager>();
        var level = new GameObject("Level");
        Assert.False(copy.gameObject);

        // LoadScene destroys every object that is not marked kept. The host surviving while
        // "Level" goes shows that the first manager kept its own GameObject.
        SceneManager.LoadScene(1);

        Assert.True(host);
        Assert.False(level);
        Assert.Same(ads, AdsManager.Instance);
    }
}

public class AdMobTests : AdsTest
{
    [Fact]
    public void BannersAndNativeExpressAdsTakeTheirCornerSizes()
    {
        ads.ShowAdmobBannerAtTopLeft();
        ads.ShowAdmobBannerAtTopRight();
        ads.ShowAdmobBannerAtBottomLeft();
        ads.ShowAdmobBannerAtBottomRight();
        ads.ShowAdmobNativeExpressAdViewAtBottomLeft();
        ads.ShowAdmobNativeExpressAdViewAtBottomRight();
        // One frame completes all six loads, and each banner prints its position and size on load.
        // The top corners use 320x50, the bottom corners 300x250 and the native express ads
        // 280x250.
        Frame();
        string printed = Printed();
        Assert.Contains("AdMob banner AdmobBannerIdTopLeft shown at TopLeft, 320x50", printed);
        Assert.Contains("AdMob banner AdmobBannerIdTopRight shown at TopRight, 320x50", printed);
        Assert.Contains("AdMob banner AdmobBannerIdBottomLeft shown at BottomLeft, 300x250", printed);
        Assert.Contains("AdMob banner AdmobBannerIdBottmRight shown at BottomRight, 300x250", printed);
        Assert.Contains("AdMob native express ad AdmobNativeExpressIdAtBottomLeft shown at BottomLeft, 280x250", printed);
        Assert.Contains("AdMob native express ad AdmobNativeExpressIdAtBottomRight shown at BottomRight, 280x250", printed);

        // A second call for a corner that already shows a banner removes that banner.
        ads.ShowAdmobBannerAtBottomLeft();
        Assert.Contains("AdMob banner AdmobBannerIdBottomLeft removed", Printed());
    }

    [Fact]
    public void InterstitialCloseLoadsSceneOneFromSceneZeroAndRunsAdsClosedEventElsewhere()
    {
        ads.LoadAdmobInterstitial();
        Frame();
        ads.ShowAdmobInterstitial();
        // The close comes on this frame, and from scene 0 it loads scene 1.
        Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Frame();
        Assert.Contains("HandleInterstitialLoaded event received", Printed());

        // With Quit recorded as the awaited type, the close in scene 1 goes through
        // AdsClosedEvent. That step quits, and the scene stays 1.
        PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdsTypeAndDefaultSetting.Quit);
        ads.ShowAdmobInterstitial();
        Frame();
        Assert.True(quit);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // Printed was cleared above, so this loaded message comes from a new load requested on the
        // close.
        Frame();
        Assert.Contains("HandleInterstitialLoaded event received", Printed());
    }

    [Fact]
    public void InterstitialWithoutAdUnitIdFailsToLoad()
    {
        AdsManager.AdmobInterstitialId = "";
        ads.LoadAdmobInterstitial();
        Frame();
        ads.ShowAdmobInterstitial();
        Frame();
        string printed = Printed();
        Assert.Contains("HandleInterstitialFailedToLoad event received with message: No ad unit id", printed);
        Assert.DoesNotContain("shown", printed);
    }

    [Fact]
    public void RewardedVideoRewardsThenLoadsTheNextOne()
    {
        // The show does nothing before any load, so nothing is printed.
        ads.ShowAdmobRewardBasedVideo();
        Assert.Equal("", Printed());

        ads.LoadAdmobRewardBasedVideo();
        Frame();
        ads.ShowAdmobRewardBasedVideo();
        // Open runs the reward before the close on the same frame, so both messages appear here,
        // reward first.
        Frame();
        string printed = Printed();
        Assert.Contains("AdMob rewarded video AdmobrewardBasedVideoId shown", printed);
        Assert.Contains("HandleRewardBasedVideoRewarded event received for 10 coins", printed);
        Assert.Contains("HandleRewardBasedVideoClosed event received", printed);
        Frame();
        Assert.Contains("HandleRewardBasedVideoLoaded event received", Printed());
    }
}

public class GameMomentTests : AdsTest
{
    [Fact]
    public void GameLoadingShowsAdMobFirstAndFacebookOnlyOnceLoaded()
    {
        ads.LoadAdmobInterstitial();
        ads.ShowGameLoadingAds();
        // Neither load has finished before a frame, so nothing shows.
        Assert.Equal("", Printed());

        ads.LoadFacebookInterstitial();
        Frame();
        ads.ShowGameLoadingAds();
        // With both loaded, AdMob is taken first.
        Assert.Contains("AdMob interstitial", Printed());

        Frame();
        // AdMob's interstitial was used up by the previous show, so this call falls to the loaded
        // Facebook one.
        ads.ShowGameLoadingAds();
        Assert.Contains("Facebook interstitial FacebookInterstitialId shown", Printed());
    }

    [Fact]
    public void BackPressQuitsAtOnceOrOnTheFacebookClose()
    {
        // With no ad ready, the back-press step runs at once. "Pause" keeps the game, while Quit
        // ends it within the call.
        ads.ShowBackPressAds("Pause");
        Assert.False(quit);
        ads.ShowBackPressAds(AdsTypeAndDefaultSetting.Quit);
        Assert.True(quit);

        quit = false;
        ads.LoadFacebookInterstitial();
        Frame();
        // A loaded Facebook interstitial is shown instead, and the quit waits for its close on the
        // next frame.
        ads.ShowBackPressAds(AdsTypeAndDefaultSetting.Quit);
        Assert.Contains("Facebook interstitial", Printed());
        Assert.False(quit);
        Frame();
        Assert.True(quit);

        quit = false;
        ads.InitUnityadd("unity-game");
        Frame();
        // With Unity Ads ready, its video plays and the quit comes within this call, without
        // waiting for the Unity Ads close.
        ads.ShowBackPressAds(AdsTypeAndDefaultSetting.Quit);
        Assert.Contains("Unity Ads video ad shown for game unity-game", Printed());
        Assert.True(quit);
    }

    [Fact]
    public void QuitSkipsAdMobWhileOtherTypesUseIt()
    {
        // Scene 1 makes the AdMob close go through AdsClosedEvent instead of loading scene 1.
        SceneManager.LoadScene(1);
        ads.InitHeyzapAds("heyzap-publisher");
        ads.LoadAdmobInterstitial();
        Frame();

        // For Quit, the Heyzap interstitial is shown, AdMob is never used, and the game ends at
        // once.
        ads.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Quit);
        string printed = Printed();
        Assert.Contains("Heyzap interstitial shown", printed);
        Assert.DoesNotContain("AdMob", printed);
        Assert.True(quit);

        quit = false;
        // For "Complete", AdMob is used and the type is stored under the prefs key. The close on
        // the next frame deletes the key, and this type does not quit.
        ads.ShowLevelPauseCompleteQuitAds("Complete");
        Assert.Contains("AdMob interstitial", Printed());
        Assert.Equal("Complete", PlayerPrefs.GetString(AdsTypeAndDefaultSetting.playerprefkey));
        Frame();
        Assert.Equal("", PlayerPrefs.GetString(AdsTypeAndDefaultSetting.playerprefkey));
        Assert.False(quit);
    }

    [Fact]
    public void LevelFailedIsSetAtOnceWithHeyzapAndOnTheCloseWithAdMob()
    {
        SceneManager.LoadScene(1);
        ads.InitHeyzapAds("heyzap-publisher");
        // Start asked for an incentivized ad, and this frame readies it.
        Frame();
        ads.ShowLevelFailedAds();
        Assert.Contains("Heyzap incentivized ad shown", Printed());
        // With Heyzap, the flag is set within the call.
        Assert.True(AdsTypeAndDefaultSetting.islevelFailed);

        AdsTypeAndDefaultSetting.islevelFailed = false;
        ads.LoadAdmobInterstitial();
        Frame();
        // The incentivized ad was used up above, so this call takes the AdMob interstitial. The
        // flag waits for its close, when AdsClosedEvent reads the recorded LevelFailed type.
        ads.ShowLevelFailedAds();
        Assert.Contains("AdMob interstitial", Printed());
        Assert.False(AdsTypeAndDefaultSetting.islevelFailed);
        Frame();
        Assert.True(AdsTypeAndDefaultSetting.islevelFailed);
    }
}

/// <summary>
/// Records the AppLovin events that reach the GameObject it is on.
/// </summary>
public class AppLovinEvents : MonoBehaviour
{
    public readonly List<string> received = new List<string>();

    /// <summary>
    /// Component.Call also finds non-public methods, so this private receiver gets every
    /// SendMessage sent to the host.
    /// </summary>
    void onAppLovinEventReceived(string ev) => received.Add(ev);
}

public class OtherNetworkTests : AdsTest
{
    [Fact]
    public void UnityRewardedVideoFallsBackToAppLovin()
    {
        ads.InitAppLovin("applovin-key");
        ads.LoadAppLovinRewardedVideo();
        Frame();
        // Unity Ads was never initialized here, so the rewarded video falls back to AppLovin.
        ads.ShowUnityAndApplovinRewardedVideo();
        Assert.Contains("AppLovin rewarded video shown", Printed());

        ads.InitUnityadd("unity-game");
        Frame();
        ads.ShowUnityAndApplovinRewardedVideo();
        // Once Unity Ads is initialized and a frame has run, its rewardedVideo placement is used
        // instead.
        Assert.Contains("Unity Ads rewardedVideo ad shown", Printed());

        // The default placement stays ready while the rewarded one reloads.
        ads.ShowUnityAndApplovinRewardedVideo();
        Assert.Contains("AppLovin rewarded video shown", Printed());
    }

    [Fact]
    public void HeyzapShowsAFetchedInterstitialOnce()
    {
        ads.InitHeyzapAds("heyzap-publisher");
        ads.ShowHeyzapAds();
        Frame();
        // The fetch started by the first call has not finished, so nothing shows. A successful
        // fetch prints nothing.
        Assert.Equal("", Printed());
        ads.ShowHeyzapAds();
        ads.ShowHeyzapAds();
        // The fetched interstitial is used up by the first of the two calls, so only one line is
        // printed.
        Assert.Single(Printed().Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void AppLovinAdsShowAndTheirEventsReachTheManagerObject()
    {
        // The recorder sits on the host so that events sent to that GameObject reach it.
        var events = host.AddComponent<AppLovinEvents>();
        ads.InitAppLovin("");
        ads.LoadAppLovinRewardedVideo();
        Frame();
        // With an empty SDK key, the load reports only its failure event.
        Assert.Equal(new[] { "LOADREWARDEDFAILED" }, events.received);

        ads.InitAppLovin("applovin-key");
        ads.LoadAppLovinInterstitial();
        ads.LoadAppLovinRewardedVideo();
        Frame();
        ads.ShowAppLovinInterstitial();
        ads.ShowAppLovinRewardedVideo();
        Frame();
        string printed = Printed();
        Assert.Contains("AppLovin interstitial shown", printed);
        Assert.Contains("AppLovin rewarded video shown", printed);
        Assert.Contains("REWARDAPPROVEDINFO|10|coins", events.received);
        Assert.Contains("HIDDENREWARDED", events.received);

        events.received.Clear();
        host.name = "Renamed";
        ads.ShowAppLovinRewardedVideo();
        Frame();
        Assert.Empty(events.received);
    }

    [Fact]
    public void FacebookInterstitialShowsOnceLoaded()
    {
        ads.ShowFacebookInterstitial();
        // The first call prints nothing, and one frame later a second call shows the interstitial,
        // so the first call's load finished on that frame.
        Assert.Equal("", Printed());
        Frame();
        ads.ShowFacebookInterstitial();
        Assert.Contains("Facebook interstitial FacebookInterstitialId shown", Printed());
    }

    [Fact]
    public void FacebookBannerShowsAtTheBottomUntilHidden()
    {
        ads.ShowFacebookBanner();
        Frame();
        Assert.Contains("Facebook banner FacebookBannerId shown at y 1870", Printed());
        ads.HideFacebookBanner();
        ads.HideFacebookBanner();
        // Only the first hide prints "removed", so the second hide does not dispose the banner
        // again.
        Assert.Single(Printed().Split('\n', StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void StartAppShowsWhatLoadedAndHidesItsBanner()
    {
        // Before Init there is no app id, so nothing loads and nothing shows.
        ads.ShowStartAppInterstitial();
        Assert.Equal("", Printed());

        ads.InitStartAppInterstitial("startapp-app");
        Frame();
        ads.ShowStartAppInterstitial();
        ads.ShowStartAppStandardBannerAtTop();
        Frame();
        ads.HideStartAppBannerAtTop();
        string printed = Printed();
        Assert.Contains("StartApp interstitial shown for app startapp-app", printed);
        Assert.Contains("StartApp Standard banner shown at Top", printed);
        Assert.Contains("StartApp banner at Top removed", printed);
    }
}
