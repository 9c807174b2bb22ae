// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: only
// the members AdsManager calls. Every placement is ready from the frame after an Initialize with a
// non-empty game id; a shown ad is closed by the player on the next frame, and its placement is ready
// again a frame later while the other placements stay ready.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static string gameId;
        static bool ready;
        static HashSet<string> reloading;

        static HashSet<string> Reloading => reloading ??= new HashSet<string>();

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
            Engine.NextFrame(() =>
            {
                ready = !string.IsNullOrEmpty(gameId);
                if (!ready) Console.WriteLine("Unity Ads failed to initialize: no game id");
            });
        }

        public static bool IsReady() => IsReady("video");

        public static bool IsReady(string placementId) => ready && !Reloading.Contains(placementId);

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions options)
        {
            if (!IsReady(placementId)) return;
            Reloading.Add(placementId);
            Console.WriteLine("Unity Ads " + placementId + " ad shown for game " + gameId);
            Engine.NextFrame(() =>
            {
                options?.resultCallback?.Invoke(ShowResult.Finished);
                Engine.NextFrame(() => Reloading.Remove(placementId));
            });
        }
    }
}
