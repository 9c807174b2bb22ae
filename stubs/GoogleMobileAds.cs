// Stand-in for the AdMob SDK (GoogleMobileAds), an ad service that can't be had here: only the
// members AdsManager calls. A load finishes on the next frame and needs a non-empty ad unit id; a
// shown full-screen ad is closed by the player on the next frame.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The loading and the events that the stand-in's ads share.
    /// </summary>
    public class AdClient
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;
        protected string kind;
        protected string adUnitId;
        protected bool loaded;
        protected bool destroyed;

        protected AdClient(string kind, string adUnitId)
        {
            this.kind = kind;
            this.adUnitId = adUnitId;
        }

        protected void Print(string what) => Console.WriteLine("AdMob " + kind + " " + adUnitId + " " + what);

        protected void Load()
        {
            Engine.NextFrame(() =>
            {
                if (destroyed) return;
                if (string.IsNullOrEmpty(adUnitId))
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id for the " + kind });
                    return;
                }
                loaded = true;
                Loaded();
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        protected virtual void Loaded() { }

        protected void Open(Action started, Action finished)
        {
            loaded = false;
            Print("shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            started?.Invoke();
            Engine.NextFrame(() =>
            {
                finished?.Invoke();
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public enum Gender { Unknown, Male, Female }

    public enum AdPosition { TopLeft, TopRight, BottomLeft, BottomRight }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// Every builder method in this stub ignores its argument, and Build returns an empty
            /// request. The AdMob plugin's builder, by contrast, records test devices, keywords,
            /// gender, birthday, the child-directed tag and extras into the request it builds.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public Builder AddKeyword(string keyword) => this;
            public Builder SetGender(Gender gender) => this;
            public Builder SetBirthday(DateTime birthday) => this;
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
            public Builder AddExtra(string key, string value) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView : AdClient
    {
        readonly AdSize size;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId)
        {
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Load();

        protected override void Loaded() => Print("shown at " + position + ", " + size.Width + "x" + size.Height);

        /// <summary>
        /// Hide here only prints a line. The AdMob plugin removes the banner from the screen while
        /// keeping it for a later Show.
        /// </summary>
        public void Hide() => Print("hidden");

        public void Destroy()
        {
            destroyed = true;
            Print("removed");
        }
    }

    public class NativeExpressAdView : BannerView
    {
        public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, adSize, position)
        {
            kind = "native express ad";
        }
    }

    public class InterstitialAd : AdClient
    {
        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId) { }

        public void LoadAd(AdRequest request) => Load();

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded) Open(null, null);
        }

        public void Destroy() => destroyed = true;
    }

    /// <summary>
    /// The app's one rewarded video. A video watched to its end rewards the player before it closes.
    /// </summary>
    public class RewardBasedVideoAd : AdClient
    {
        static RewardBasedVideoAd instance;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        RewardBasedVideoAd() : base("rewarded video", null) { }

        public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd();

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            // The reward here is always 10 coins. AdMob instead passes the type and amount set for
            // the ad unit.
            if (loaded)
                Open(() => OnAdStarted?.Invoke(this, EventArgs.Empty),
                     () => OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 10 }));
        }
    }
}
