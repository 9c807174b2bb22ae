using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using AudienceNetwork;
using StartApp;
public class AdsManager : MonoBehaviour
{

   /// <summary>
   /// Unity Ads placement name used only for the rewarded video path.
   /// </summary>
   public static string zoneId = "rewardedVideo";


    //For Admobs

    public static string AdmobInterstitialId;

    public static string AdmobBannerIdTopLeft;
    public static string AdmobBannerIdTopRight;
    public static string AdmobBannerIdBottomLeft;
    public static string AdmobBannerIdBottmRight;

    public static string AdmobNativeExpressIdAtBottomLeft;
    public static string AdmobNativeExpressIdAtBottomRight;

    public static string AdmobrewardBasedVideoId;

    //For FacebookAds
    public static string FacebookInterstitialId;
    public static string FacebookBannerId;
    BannerView bannerViewTopLeft;
    BannerView bannerViewTopRight;
    BannerView bannerViewBottomLeft;
    BannerView bannerViewBottomRight;
    private static AdsManager _instance;
    GoogleMobileAds.Api.InterstitialAd interstitial;
    NativeExpressAdView nativeExpressAdViewAtBottomLeft;
    NativeExpressAdView nativeExpressAdViewAtBottomRight;
    RewardBasedVideoAd rewardBasedVideo;
    AudienceNetwork.InterstitialAd interstitialAd;
    AudienceNetwork.AdView adView;
    /// <summary>
    /// Ready flag for the Facebook interstitial. Only the InterstitialAdDidLoad delegate sets it.
    /// Every Facebook Show clears it and immediately requests a replacement.
    /// </summary>
    bool isLoaded;

    /// <summary>
    /// Lazy lookup for callers that run before Awake. It also marks the found object persistent so
    /// it survives scene loads.
    /// </summary>
    public static AdsManager Instance { get { if (_instance == null) { _instance = GameObject.FindObjectOfType<AdsManager>(); DontDestroyOnLoad(_instance.gameObject); } return _instance; } }
    /// <summary>
    /// Keeps a single persistent instance. A copy arriving with a later scene destroys its own
    /// GameObject, so the first instance keeps its loaded ads and event handlers.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);

            // The app's one rewarded video, kept with the first instance.
            rewardBasedVideo = RewardBasedVideoAd.Instance;
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

        }
        else
        {
            if (this != _instance)
                Destroy(this.gameObject);
        }
        // AppLovin reports events by messaging the GameObject with this name, which reaches
        // onAppLovinEventReceived. Renaming the object stops that delivery.
        AppLovin.SetUnityAdListener(gameObject.name);
    }

    /// <summary>
    /// A fresh request is built for every AdMob load. The same settings apply to banners, native
    /// express ads, interstitials and rewarded video.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        // Add Test Devices
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator) // Simulator.
            .AddTestDevice("96948C20DC6C9BD37F12739DADF822A47E71C679") // My test device.
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }
    //Display admob banners for 4 different positions
    public void ShowAdmobBannerAtBottomLeft()
    {
        string adUnitId = AdmobBannerIdBottomLeft;

        // The previous view is destroyed before it is replaced. Otherwise the old native view
        // would stay on screen with no reference left to hide it.
        if (bannerViewBottomLeft != null)
        {
            bannerViewBottomLeft.Destroy();
        }

        // The bottom positions use MediumRectangle and the top positions use the standard Banner
        // size.
        bannerViewBottomLeft = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.MediumRectangle, AdPosition.BottomLeft);

        // Called when an ad request has successfully loaded.
        bannerViewBottomLeft.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerViewBottomLeft.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerViewBottomLeft.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerViewBottomLeft.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerViewBottomLeft.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewBottomLeft.LoadAd(CreateAdRequest());
    }
    /// <summary>
    /// Releases the Facebook native ad objects when this manager is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if(interstitialAd != null)
        {
            interstitialAd.Dispose();
        }
     
        // AdView is a Unity object here, so this check uses Unity's null and destroyed test.
        if(adView)
        {
            adView.Dispose();
        }
    }
    public void ShowAdmobBannerAtBottomRight()
    {
        string adUnitId = AdmobBannerIdBottmRight;

        if (bannerViewBottomRight != null)
        {
            bannerViewBottomRight.Destroy();
        }

        bannerViewBottomRight = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.MediumRectangle, AdPosition.BottomRight);

        // Called when an ad request has successfully loaded.
        bannerViewBottomRight.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerViewBottomRight.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerViewBottomRight.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerViewBottomRight.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerViewBottomRight.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewBottomRight.LoadAd(CreateAdRequest());
    }

    //Display admob banners for 4 different positions
    public void ShowAdmobBannerAtTopLeft()
    {
        string adUnitId = AdmobBannerIdTopLeft;

        if (bannerViewTopLeft != null)
        {
            bannerViewTopLeft.Destroy();
        }

        bannerViewTopLeft = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, AdPosition.TopLeft);

        // Called when an ad request has successfully loaded.
        bannerViewTopLeft.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerViewTopLeft.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerViewTopLeft.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerViewTopLeft.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerViewTopLeft.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewTopLeft.LoadAd(CreateAdRequest());
    }
    public void ShowAdmobBannerAtTopRight()
    {
        string adUnitId = AdmobBannerIdTopRight;

        if (bannerViewTopRight != null)
        {
            bannerViewTopRight.Destroy();
        }

        bannerViewTopRight = new BannerView(adUnitId, GoogleMobileAds.Api.AdSize.Banner, AdPosition.TopRight);

        // Called when an ad request has successfully loaded.
        bannerViewTopRight.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerViewTopRight.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerViewTopRight.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerViewTopRight.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerViewTopRight.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerViewTopRight.LoadAd(CreateAdRequest());
    }
    public void LoadAdmobInterstitial()
    {
        string adUnitId = AdmobInterstitialId;

        // Clean up interstitial ad before creating a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }


    //display NativeExpresses
    public void ShowAdmobNativeExpressAdViewAtBottomLeft()
    {
        string adUnitId = AdmobNativeExpressIdAtBottomLeft;

        // Clean up NativeExpress ad before creating a new one.
        if (nativeExpressAdViewAtBottomLeft != null)
        {
            nativeExpressAdViewAtBottomLeft.Destroy();
        }

        // Fixed 280 by 250 size for native express ads at both bottom corners.
        nativeExpressAdViewAtBottomLeft = new NativeExpressAdView(adUnitId, new GoogleMobileAds.Api.AdSize(280, 250), AdPosition.BottomLeft);

        // Called when an ad request has successfully loaded.
        nativeExpressAdViewAtBottomLeft.OnAdLoaded += HandleNativeExpressAdLoaded;
        // Called when an ad request failed to load.
        nativeExpressAdViewAtBottomLeft.OnAdFailedToLoad += HandleNativeExpresseAdFailedToLoad;
        // Called when an ad is clicked.
        nativeExpressAdViewAtBottomLeft.OnAdOpening += HandleNativeExpressAdOpened;
        // Called when the user returned from the app after an ad click.
        nativeExpressAdViewAtBottomLeft.OnAdClosed += HandleNativeExpressAdClosed;
        // Called when the ad click caused the user to leave the application.
        nativeExpressAdViewAtBottomLeft.OnAdLeavingApplication += HandleNativeExpressAdLeftApplication;
        // Load an banner ad.
        nativeExpressAdViewAtBottomLeft.LoadAd(CreateAdRequest());
    }


    /// <summary>
    /// Last ad type requested by the back press or pause, complete and quit paths. It is written to
    /// PlayerPrefs when an AdMob or Facebook ad is shown.
    /// </summary>
    public static string AdType;
    public void ShowGameLoadingAds()
    {
        // Order is AdMob first, then Facebook. AdMob loading is asynchronous, so the
        // LoadAdmobInterstitial call in the else branch never makes an ad showable within this
        // same call. It only prepares the next one.
        if (interstitial.IsLoaded())
        {
                interstitial.Show();
            return;
        }
        else if(!interstitial.IsLoaded())
        {
            LoadAdmobInterstitial();
            // Facebook is the fallback only when its interstitial has already loaded. Otherwise
            // nothing is shown on game loading.
            if(isLoaded)
            {
                interstitialAd.Show();
                isLoaded = false;
                LoadFacebookInterstitial();
                return;
            }
        }


    }
    /// <summary>
    /// Order is Unity Ads, then Facebook, then BackPressCheck. Unity Ads is shown without a result
    /// callback, so the follow-up step runs straight after Show instead of after the ad closes.
    /// </summary>
    public void ShowBackPressAds(string local_ads_type) 
    {

        AdType = local_ads_type;

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            AdsTypeAndDefaultSetting.PauseCompleteAndQuitCheck();

        }
        else if (!Advertisement.IsReady())
        {
            if (isLoaded)
            {
                interstitialAd.Show();
                isLoaded = false;
                LoadFacebookInterstitial();
                // Records which ad type was shown so that the close handling can act on it later.
                PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdType);
            }
            else
            {
                AdsTypeAndDefaultSetting.BackPressCheck();
            }

        }
    }
    /// <summary>
    /// Quit skips AdMob and goes Unity Ads, then Facebook, then Heyzap. Every other type goes Unity
    /// Ads, then AdMob, then Facebook, then Heyzap.
    /// </summary>
    public void ShowLevelPauseCompleteQuitAds(string local_ads_type)
    {

        AdType = local_ads_type;

        if (AdType == AdsTypeAndDefaultSetting.Quit)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdsTypeAndDefaultSetting.PauseCompleteAndQuitCheck();
            }
            else if (!Advertisement.IsReady())
            {
                if (isLoaded)
                {
                    interstitialAd.Show();
                    isLoaded = false;
                    LoadFacebookInterstitial();
                    PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdType);

                }
                else if (!isLoaded)
                {
                    // Heyzap is the last fallback and is shown without checking for a fetched ad.
                    // The Facebook load started here prepares the next call.
                    Heyzap.HZInterstitialAd.Show();
                    LoadFacebookInterstitial();
                    AdsTypeAndDefaultSetting.PauseCompleteAndQuitCheck();
                }
            }
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
                AdsTypeAndDefaultSetting.PauseCompleteAndQuitCheck();
            }
            else if (!Advertisement.IsReady())
            {
                if (interstitial.IsLoaded())
                {
                    interstitial.Show();
                    PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdType);
                }
                else if (!interstitial.IsLoaded())
                {
                    LoadAdmobInterstitial();
                    if (isLoaded)
                    {
                        interstitialAd.Show();
                        isLoaded = false;
                        LoadFacebookInterstitial();
                        PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdType);

                    }

                    else if (!isLoaded)
                    {
                        Heyzap.HZInterstitialAd.Show();
                        LoadFacebookInterstitial();
                        AdsTypeAndDefaultSetting.PauseCompleteAndQuitCheck();
                    }

                }

            }
        }
    }
    /// <summary>
    /// Order is Heyzap incentivized, then Unity Ads, then AdMob, then Facebook, then Heyzap
    /// interstitial. Paths without a close callback set islevelFailed at once. The AdMob and
    /// Facebook paths store levelFailed in PlayerPrefs instead.
    /// </summary>
    public void ShowLevelFailedAds()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
            AdsTypeAndDefaultSetting.islevelFailed = true;
        }
        else if (Advertisement.IsReady())
        {
            Advertisement.Show();
            AdsTypeAndDefaultSetting.islevelFailed = true;
        }
        else if(!Advertisement.IsReady())
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdsTypeAndDefaultSetting.levelFailed);
            }
            else {
                if (!interstitial.IsLoaded())
                {
                    LoadAdmobInterstitial();
                    if (isLoaded)
                    {
                        interstitialAd.Show();
                        isLoaded = false;
                        LoadFacebookInterstitial();
                        PlayerPrefs.SetString(AdsTypeAndDefaultSetting.playerprefkey, AdsTypeAndDefaultSetting.levelFailed);
                    }
                    else if(!isLoaded)
                    {
                        Heyzap.HZInterstitialAd.Show();
                        LoadFacebookInterstitial();
                        AdsTypeAndDefaultSetting.islevelFailed = true;
                    }
                }
                
            }
            
        }
    
    }

    public void ShowAdmobNativeExpressAdViewAtBottomRight()
    {
        string adUnitId = AdmobNativeExpressIdAtBottomRight;

        // Clean up NativeExpress ad before creating a new one.
        if (nativeExpressAdViewAtBottomRight != null)
        {
            nativeExpressAdViewAtBottomRight.Destroy();
        }

        nativeExpressAdViewAtBottomRight = new NativeExpressAdView(adUnitId, new GoogleMobileAds.Api.AdSize(280, 250), AdPosition.BottomRight);

        // Called when an ad request has successfully loaded.
        nativeExpressAdViewAtBottomRight.OnAdLoaded += HandleNativeExpressAdLoaded;
        // Called when an ad request failed to load.
        nativeExpressAdViewAtBottomRight.OnAdFailedToLoad += HandleNativeExpresseAdFailedToLoad;
        // Called when an ad is clicked.
        nativeExpressAdViewAtBottomRight.OnAdOpening += HandleNativeExpressAdOpened;
        // Called when the user returned from the app after an ad click.
        nativeExpressAdViewAtBottomRight.OnAdClosed += HandleNativeExpressAdClosed;
        // Called when the ad click caused the user to leave the application.
        nativeExpressAdViewAtBottomRight.OnAdLeavingApplication += HandleNativeExpressAdLeftApplication;

        // Load an banner ad.
        nativeExpressAdViewAtBottomRight.LoadAd(CreateAdRequest());
    }

    //Admob video rewards

    public void LoadAdmobRewardBasedVideo()
    {
        string adUnitId = AdmobrewardBasedVideoId;

        // rewardBasedVideo is the SDK's one instance, set with its handlers in Awake.
        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
        
    }
    public void ShowAdmobInterstitial()
    {
        // When no ad is ready, this only starts a load, so the caller needs a later call to show
        // it.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            LoadAdmobInterstitial();
        }
    }
    public void ShowAdmobRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }


    }

    public void DestroyInterstitial()
    {
        interstitial.Destroy();
    }

    public void HideAdmobBannerAtTopLeft()
    {
        bannerViewTopLeft.Hide();
    }

    public void HideAdmobBannerAtTopRight()
    {
        bannerViewTopRight.Hide();
    }

    public void HideAdmobBannerAtBottomLeft()
    {
        bannerViewBottomLeft.Hide();
    }

    public void HideAdmobBannerAtBottomRight()
    {
        bannerViewBottomRight.Hide();
    }
    public void DestroyAdmobBannerAtTopLeft()
    {
        bannerViewTopLeft.Destroy();
    }

    public void DestroyAdmobBannerAtTopRight()
    {
        bannerViewTopRight.Destroy();
    }

    public void DestroyAdmobBannerAtBottomLeft()
    {
        bannerViewBottomLeft.Destroy();
    }

    public void DestroyAdmobBannerAtBottomRight()
    {
        bannerViewBottomRight.Destroy();
    }
    //NativeExpress Hide and Destroy

    public void HideAdmobNativeExpressAdViewAtBottomRight()
    {
        nativeExpressAdViewAtBottomRight.Hide();
    }

    public void DestroyAdmobNativeExpressAtBottomRight()
    {
        nativeExpressAdViewAtBottomRight.Destroy();
    }

    public void HideAdmobNativeExpressAdViewAtBottomLeft()
    {
        nativeExpressAdViewAtBottomLeft.Hide();
    }

    public void DestroyAdmobNativeExpressAdViewAtBottomLeft()
    {
        nativeExpressAdViewAtBottomLeft.Destroy();
    }

    //startapp codes
    public void InitStartAppInterstitial(string app_id)
    {
        StartAppAds.Init(app_id);
        StartAppAds.LoadInterstitial();
    }

    public void InitStartAppRewardedVideo()
    {
        StartAppAds.LoadRewardedVideo();
    }
    public void ShowStartAppInterstitial()
    {
        // The next interstitial is loaded as soon as one is shown.
        if (StartAppAds.IsInterstitialReady())
        {
            StartAppAds.ShowInterstitial();
            StartAppAds.LoadInterstitial();
        }
    }
    public void ShowStartAppSplash()
    {
        StartAppAds.ShowSplash();
    }
    public void ShowStartAppRewardedVideo()
    {
        if (StartAppAds.IsRewardedVideoReady())
        {
            StartAppAds.ShowRewardedVideo();
            InitStartAppRewardedVideo();
        }
    }

    //startapp banner show
    public void ShowStartAppStandardBannerAtTop()
    {
        StartAppAds.AddBanner(BannerStyle.Standard, BannerPosition.Top);
    }

    public void ShowStartAppThreedBannerAtTop()
    {
        StartAppAds.AddBanner(BannerStyle.ThreeD, BannerPosition.Top);
    }

    public void ShowStartAppAutomaticBannerAtTop()
    {
        StartAppAds.AddBanner(BannerStyle.Automatic, BannerPosition.Top);
    }

    public void ShowStartAppStandardBannerAtBottom()
    {
        StartAppAds.AddBanner(BannerStyle.Standard, BannerPosition.Bottom);
    }

    public void ShowStartAppThreedBannerAtBottom()
    {
        StartAppAds.AddBanner(BannerStyle.ThreeD, BannerPosition.Bottom);
    }

    public void ShowStartAppAutomaticBannerAtBottom()
    {
        StartAppAds.AddBanner(BannerStyle.Automatic, BannerPosition.Bottom);
    }

    public void HideStartAppBannerAtTop()
    {
        StartAppAds.RemoveBanner(BannerPosition.Top);
    }

    public void HideStartAppBannerAtBottom()
    {
        StartAppAds.RemoveBanner(BannerPosition.Bottom);
    }



    public void InitUnityadd(string _unityid)
    {

        // Guards against initializing Unity Ads twice when this is called from more than one
        // scene.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(_unityid);
        }
    }
    public void ShowUnityAds()
    {

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }


    }

    /// <summary>
    /// Unity Ads rewarded placement first. AppLovin is used only when that placement is not ready,
    /// and AppLovin itself shows only if its video is ready.
    /// </summary>
    public void ShowUnityAndApplovinRewardedVideo()
    {
        if (Advertisement.IsReady(zoneId))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(zoneId, options);
        }
        else
        {
            ShowAppLovinRewardedVideo();
        }
    }
    /// <summary>
    /// Every result is currently ignored, so a finished rewarded view grants nothing here.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }



    public void InitHeyzapAds(string _heyzappid)
    {
       
        // Starts the SDK and fetches an interstitial right away so that later Show calls have an
        // ad to display.
        Heyzap.HeyzapAds.Start(_heyzappid, 0);
        Heyzap.HZInterstitialAd.Fetch();
       
    }
    public void ShowHeyzapAds()
    {
        Heyzap.HZInterstitialAd.Show();
        
    }

    //****** AppLovin ********
    public void InitAppLovin(string sdk_key)
    {
        AppLovin.SetSdkKey(sdk_key);
        AppLovin.InitializeSdk();
    
    }

    
    public void LoadAppLovinInterstitial()
    {
        AppLovin.PreloadInterstitial();
    }
    public void ShowAppLovinInterstitial()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            // The next interstitial is preloaded as soon as one is shown, so the following call
            // can find it ready.
            AppLovin.ShowInterstitial();
            LoadAppLovinInterstitial();
        }
        
    }

    public void LoadAppLovinRewardedVideo()
    {
        AppLovin.LoadRewardedInterstitial();
    }
    public void ShowAppLovinRewardedVideo()
    {
        //For Applovin Rewards Video start from here
        if (AppLovin.IsIncentInterstitialReady())
        {
             // The next rewarded video is requested right after showing one, keeping one ready.
             AppLovin.ShowRewardedInterstitial();
            LoadAppLovinRewardedVideo();

        }
    }
    //end of Applovin Rewards Video start from here

    //FacebookAds
    public void LoadFacebookInterstitial()
    {

        // A new Facebook interstitial object is created for each load. isLoaded refers to
        // whichever object was created last.
        interstitialAd = new AudienceNetwork.InterstitialAd(FacebookInterstitialId);
        AudienceNetwork.InterstitialAd requested = interstitialAd;
        interstitialAd.Register(gameObject);
        AdSettings.AddTestDevice("96948C20DC6C9BD37F12739DADF822A47E71C679");
        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidLoad = (delegate ()
        {
            if (requested == interstitialAd)
            {
                isLoaded = true;
            }
        });
        interstitialAd.InterstitialAdDidFailWithError = (delegate (string error)
        {
        });
        interstitialAd.InterstitialAdWillLogImpression = (delegate ()
        {
        });
        interstitialAd.InterstitialAdDidClick = (delegate ()
        {
        });
        // Closing a Facebook interstitial goes through the same AdsClosedEvent as the AdMob close
        // path outside scene 0.
        interstitialAd.InterstitialAdDidClose = (delegate ()
        {
            AdsTypeAndDefaultSetting.AdsClosedEvent();

    
        });

        // Initiate the request to load the ad.
        interstitialAd.LoadAd();
    }
    public void ShowFacebookBanner()
    {
        // Only one Facebook banner exists at a time, so the old one is disposed before a new one
        // is made.
        if (adView != null)
        {
            adView.Dispose();
        }

        // Create a banner's ad view with a unique placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your game.
        adView = new AudienceNetwork.AdView(FacebookBannerId, AudienceNetwork.AdSize.BANNER_HEIGHT_50);
        // Register the ad view for ad events.
        adView.Register(gameObject);
        AdSettings.AddTestDevice("96948C20DC6C9BD37F12739DADF822A47E71C679");
        // Set delegates to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate ()
        {
            // Create a banner's ad view at the bottom of the screen.
            adView.Show(AudienceNetwork.Utility.AdUtility.height() - 50);
        });
        adView.AdViewDidFailWithError = (delegate (string error)
        {
        });
        adView.AdViewWillLogImpression = (delegate ()
        {
        });
        adView.AdViewDidClick = (delegate ()
        {
        });

        // Initiate a request to load an ad.
        adView.LoadAd();
    }

    public void HideFacebookBanner()
    {
        // Hiding disposes the banner, so ShowFacebookBanner must build and load a new one before
        // it can appear again.
        if (adView)
        {
            adView.Dispose();
        }
    }
    public void ShowFacebookInterstitial()
    {
        
        // When nothing is ready, this only starts a load. The ad shows on a later call once
        // isLoaded is true.
        if (isLoaded)
        {
            interstitialAd.Show();
            isLoaded = false;
            LoadFacebookInterstitial();
        }
        else
        {
            LoadFacebookInterstitial();
        }
    }



    #region Admob events

    // --- Banner Events ---
   

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }
    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }


    // --- Interstitial Events ---

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    /// <summary>
    /// Build index 0 acts as the loading scene. Closing an interstitial there advances to the next
    /// scene in build order, for example from index 0 to index 1. Elsewhere, AdsClosedEvent handles
    /// the close.
    /// </summary>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
       else
        {
            AdsTypeAndDefaultSetting.AdsClosedEvent();
        }
        // Reloads after every close so that the next IsLoaded check can succeed.
        LoadAdmobInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    // --- Native Express Banner Events ---

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }
    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
    }
    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
    }
    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
    }

    // --- RewardBasedVideo Events ---

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

     public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Requests the next rewarded video as soon as one closes.
        LoadAdmobRewardBasedVideo();
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print("HandleRewardBasedVideoRewarded event received for "
                            + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }


    #endregion


    //Appliovin Events
   void onAppLovinEventReceived(string ev)
    {
        // The event has the form "REWARDAPPROVEDINFO|AMOUNT|CURRENCY". For example,
        // "REWARDAPPROVEDINFO|10|coins" gives an amount of 10 and a currency of coins. The parsed
        // values are not used beyond this block.
        if (ev.Contains ("REWARDAPPROVEDINFO")) {
			//Event structure is of form "REWARDAPPROVEDINFO|AMOUNT|CURRENCY"
            char[] delimiter = {'|'};
            string[] split = ev.Split(delimiter);

            // double.Parse throws if the amount field is not a number, and indexing throws if the
            // event has fewer than three fields.
            double revenueAmount = double.Parse (split[1]);
			string revenueCurrency = split[2];
        }
		else if (ev.Contains ("LOADEDREWARDED")) {
        }

		else if (ev.Contains ("LOADREWARDEDFAILED"))
        {
        }

        else if (ev.Contains("HIDDENREWARDED"))
        {
        }


    }
}
