// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here: only
// the members AdsManager calls. An ad is ready from the frame after an Initialize with a non-empty
// game id; a shown ad is closed by the player on the next frame, and the next one is ready a frame later.
using System;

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

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
            ReadyNext();
        }

        static void ReadyNext()
        {
            Engine.NextFrame(() =>
            {
                ready = !string.IsNullOrEmpty(gameId);
                if (!ready) Console.WriteLine("Unity Ads failed to initialize: no game id");
            });
        }

        public static bool IsReady() => ready;

        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions options)
        {
            if (!ready) return;
            ready = false;
            Console.WriteLine("Unity Ads " + placementId + " ad shown for game " + gameId);
            Engine.NextFrame(() =>
            {
                options?.resultCallback?.Invoke(ShowResult.Finished);
                ReadyNext();
            });
        }
    }
}
