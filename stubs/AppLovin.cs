// Stand-in for the AppLovin SDK, an ad service that can't be had here: only the members AdsManager
// calls. A load finishes on the next frame and needs a non-empty SDK key; a shown ad is closed by
// the player on the next frame. Events go by SendMessage("onAppLovinEventReceived", event) to the
// GameObject named with SetUnityAdListener.
using System;
using UnityEngine;

public static class AppLovin
{
    static string listener;
    static string sdkKey;
    static bool interstitial;
    static bool rewarded;

    public static void SetUnityAdListener(string gameObjectToNotify) => listener = gameObjectToNotify;

    public static void SetSdkKey(string key) => sdkKey = key;

    public static void InitializeSdk() { }

    static void Send(string ev)
    {
        var gameObject = GameObject.Find(listener);
        if (gameObject) gameObject.SendMessage("onAppLovinEventReceived", ev);
    }

    static void Load(Action loaded, string loadedEvent, string failedEvent)
    {
        Engine.NextFrame(() =>
        {
            if (string.IsNullOrEmpty(sdkKey))
            {
                Send(failedEvent);
                return;
            }
            loaded();
            Send(loadedEvent);
        });
    }

    static void Show(string kind, string displayedEvent, params string[] closeEvents)
    {
        Console.WriteLine("AppLovin " + kind + " shown for SDK key " + sdkKey);
        Send(displayedEvent);
        Engine.NextFrame(() => Array.ForEach(closeEvents, Send));
    }

    public static void PreloadInterstitial() => Load(() => interstitial = true, "LOADEDINTER", "LOADINTERFAILED");

    public static bool HasPreloadedInterstitial() => interstitial;

    public static void ShowInterstitial()
    {
        if (!interstitial) return;
        interstitial = false;
        Show("interstitial", "DISPLAYEDINTER", "HIDDENINTER");
    }

    public static void LoadRewardedInterstitial() => Load(() => rewarded = true, "LOADEDREWARDED", "LOADREWARDEDFAILED");

    public static bool IsIncentInterstitialReady() => rewarded;

    public static void ShowRewardedInterstitial()
    {
        if (!rewarded) return;
        rewarded = false;
        Show("rewarded video", "DISPLAYEDREWARDED", "REWARDAPPROVEDINFO|10|coins", "HIDDENREWARDED");
    }
}
