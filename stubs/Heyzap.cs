// Stand-in for the Heyzap SDK, an ad service that can't be had here: only the members AdsManager
// calls. Once started with a non-empty publisher id, a fetch readies an interstitial on the next
// frame, and the SDK readies one incentivized ad by itself; showing an ad uses it up.
using System;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static string publisherId;

        public static void Start(string publisherId, int options)
        {
            HeyzapAds.publisherId = publisherId;
            HZIncentivizedAd.Fetch();
        }

        /// <summary>
        /// Runs ready on the next frame when the SDK was started with a publisher id.
        /// </summary>
        internal static void Fetch(string kind, Action ready)
        {
            Engine.NextFrame(() =>
            {
                if (string.IsNullOrEmpty(publisherId)) Console.WriteLine("Heyzap " + kind + " failed to fetch: no publisher id");
                else ready();
            });
        }

        internal static void Show(string kind) => Console.WriteLine("Heyzap " + kind + " shown for publisher " + publisherId);
    }

    public static class HZInterstitialAd
    {
        static bool available;

        public static void Fetch() => HeyzapAds.Fetch("interstitial", () => available = true);

        public static void Show()
        {
            if (!available) return;
            available = false;
            HeyzapAds.Show("interstitial");
        }
    }

    public static class HZIncentivizedAd
    {
        static bool available;

        internal static void Fetch() => HeyzapAds.Fetch("incentivized ad", () => available = true);

        public static bool IsAvailable() => available;

        public static void Show()
        {
            if (!available) return;
            available = false;
            HeyzapAds.Show("incentivized ad");
        }
    }
}
