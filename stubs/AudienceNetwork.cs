// Stand-in for Facebook's Audience Network SDK (AudienceNetwork), an ad service that can't be had
// here: only the members AdsManager calls. A load finishes on the next frame and needs a non-empty
// placement id; a shown interstitial is closed by the player on the next frame. Callbacks reach the
// ad only while the GameObject it was registered with is alive.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    public static class AdSettings
    {
        public static void AddTestDevice(string deviceID) { }
    }

    public class InterstitialAd
    {
        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action InterstitialAdDidClose;
        readonly string placementId;
        GameObject registered;
        bool loaded;
        bool disposed;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void Register(GameObject gameObject) => registered = gameObject;

        public void LoadAd()
        {
            Engine.NextFrame(() =>
            {
                if (disposed || !registered) return;
                if (string.IsNullOrEmpty(placementId))
                {
                    InterstitialAdDidFailWithError?.Invoke("No placement id for the interstitial");
                    return;
                }
                loaded = true;
                InterstitialAdDidLoad?.Invoke();
            });
        }

        public bool Show()
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("Facebook interstitial " + placementId + " shown");
            InterstitialAdWillLogImpression?.Invoke();
            Engine.NextFrame(() =>
            {
                if (registered) InterstitialAdDidClose?.Invoke();
            });
            return true;
        }

        public void Dispose() => disposed = true;
    }

    /// <summary>
    /// A banner. It is a Unity object, so once disposed it tests as destroyed.
    /// </summary>
    public class AdView : UnityEngine.Object
    {
        public Action AdViewDidLoad;
        public Action<string> AdViewDidFailWithError;
        public Action AdViewWillLogImpression;
        public Action AdViewDidClick;
        readonly string placementId;
        readonly AdSize size;
        GameObject registered;

        public AdView(string placementId, AdSize size)
        {
            this.placementId = placementId;
            this.size = size;
        }

        public void Register(GameObject gameObject) => registered = gameObject;

        public void LoadAd()
        {
            Engine.NextFrame(() =>
            {
                if (!this || !registered) return;
                if (string.IsNullOrEmpty(placementId)) AdViewDidFailWithError?.Invoke("No placement id for the banner");
                else AdViewDidLoad?.Invoke();
            });
        }

        public bool Show(double y)
        {
            Console.WriteLine("Facebook banner " + placementId + " shown at y " + y + ", " + size);
            AdViewWillLogImpression?.Invoke();
            return true;
        }

        public void Dispose()
        {
            Console.WriteLine("Facebook banner " + placementId + " removed");
            Destroy(this);
        }
    }
}

namespace AudienceNetwork.Utility
{
    public static class AdUtility
    {
        /// <summary>
        /// The stand-in screen's height.
        /// </summary>
        public static double height() => 1920;
    }
}
