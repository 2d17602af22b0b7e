// Stand-ins for the two ad SDKs (GoogleMobileAds, UnityEngine.Advertisements). There is no ad network here:
// a load always reports failure and nothing is ever loaded; Show and Hide only keep whether a view is shown.
// Unity Ads has no ad ready unless a test's own call to Advertisement.SetReady makes one so.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds
{
    /// <summary>The namespace has nothing the game calls; this only makes it exist.</summary>
    class Namespace { }
}

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(), IABBanner = new AdSize(), Leaderboard = new AdSize(), MediumRectangle = new AdSize();
    }

    public enum AdPosition { Top, Bottom, Center }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public bool IsShown { get; protected set; }
        public string AdUnitId { get; protected set; }

        public void LoadAd(AdRequest request) =>
            OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = " no ad network" });
        public void Destroy() => IsShown = false;
    }

    public class BannerView : AdBase
    {
        public static readonly List<BannerView> all = new List<BannerView>();
        public BannerView(string adUnitId, AdSize size, AdPosition position) { AdUnitId = adUnitId; all.Add(this); }
        public void Show() => IsShown = true;
        public void Hide() => IsShown = false;
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }
        public bool IsLoaded() => false;
        public void Show() { }
    }
}

namespace Unity.Advertisement.IosSupport
{
    /// <summary>The namespace has nothing the game calls; this only makes it exist.</summary>
    class Namespace { }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static readonly Dictionary<string, ShowResult> ready = new Dictionary<string, ShowResult>();
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) => isInitialized = true;
        public static bool IsReady(string placementId) => ready.ContainsKey(placementId);

        /// <summary>Only a test calls this: the placement then has an ad that ends with the given result.</summary>
        internal static void SetReady(string placementId, ShowResult result) => ready[placementId] = result;

        public static void Show(string placementId, ShowOptions options)
        {
            if (!ready.Remove(placementId, out var result)) return;
            options?.resultCallback?.Invoke(result);
        }
    }
}
