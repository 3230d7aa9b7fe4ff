// Stand-in for the two ad services (UnityEngine.Advertisements and GoogleMobileAds.Api): no ad is
// fetched; each shown ad prints a line, and switches let a test make an ad not ready, skipped or
// failing to load.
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
        /// <summary>Stand-in switch: whether a video is ready.</summary>
        public static bool ready = true;

        /// <summary>Stand-in switch: how the shown video ends.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) { return ready; }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId + " (" + result + ")");
            options.resultCallback(result);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class Reward : EventArgs { }

    public class InterstitialAd
    {
        readonly string unitId;
        bool loaded;
        bool used;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string unitId) { this.unitId = unitId; }

        // Good for one ad: once shown or destroyed it loads no more.
        public void LoadAd(AdRequest request) { loaded = !used; }

        public void Destroy() { loaded = false; used = true; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            used = true;
            Console.WriteLine("ad: interstitial " + unitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;

        /// <summary>Stand-in switch: loads fail while it is set.</summary>
        public static bool failToLoad;

        bool loaded;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = !failToLoad;
            if (failToLoad) OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("ad: rewarded video");
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
