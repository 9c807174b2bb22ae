// Stand-in for the StartApp SDK, an ad service that can't be had here: only the members AdsManager
// calls. A load finishes on the next frame and needs the non-empty app id given to Init; a shown
// full-screen ad is closed by the player on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
    public enum BannerStyle { Standard, ThreeD, Automatic }

    public enum BannerPosition { Top, Bottom }

    public static class StartAppAds
    {
        static string appId;
        static bool interstitial;
        static bool rewardedVideo;
        static Dictionary<BannerPosition, BannerStyle> banners;

        static Dictionary<BannerPosition, BannerStyle> Banners => banners ??= new Dictionary<BannerPosition, BannerStyle>();

        public static void Init(string appId) => StartAppAds.appId = appId;

        static void Load(string kind, Action loaded)
        {
            Engine.NextFrame(() =>
            {
                if (string.IsNullOrEmpty(appId)) Console.WriteLine("StartApp " + kind + " failed to load: no app id");
                else loaded();
            });
        }

        static void Show(string kind)
        {
            Console.WriteLine("StartApp " + kind + " shown for app " + appId);
            Engine.NextFrame(() => Console.WriteLine("StartApp " + kind + " closed"));
        }

        public static void LoadInterstitial() => Load("interstitial", () => interstitial = true);

        public static bool IsInterstitialReady() => interstitial;

        public static void ShowInterstitial()
        {
            if (!interstitial) return;
            interstitial = false;
            Show("interstitial");
        }

        public static void ShowSplash()
        {
            if (!string.IsNullOrEmpty(appId)) Show("splash");
        }

        public static void LoadRewardedVideo() => Load("rewarded video", () => rewardedVideo = true);

        public static bool IsRewardedVideoReady() => rewardedVideo;

        public static void ShowRewardedVideo()
        {
            if (!rewardedVideo) return;
            rewardedVideo = false;
            Show("rewarded video");
        }

        public static void AddBanner(BannerStyle style, BannerPosition position)
        {
            Banners[position] = style;
            Load(style + " banner", () =>
            {
                if (Banners.TryGetValue(position, out var shown) && shown == style)
                    Console.WriteLine("StartApp " + style + " banner shown at " + position);
            });
        }

        public static void RemoveBanner(BannerPosition position)
        {
            if (Banners.Remove(position)) Console.WriteLine("StartApp banner at " + position + " removed");
        }
    }
}
