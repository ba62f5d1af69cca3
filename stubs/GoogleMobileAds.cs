/*
 * Stand-in of the Google Mobile Ads SDK, not the SDK. There is no ad network here: an ad loads one
 * second of game time after LoadAd, IsLoaded tells whether a loaded ad waits to be shown, and Show
 * logs the ad unit it shows and uses the ad up.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("ads initialised: " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// An ad's load state, the same for every kind of ad here: loaded one second of game time after
    /// its request, and used up when shown.
    /// </summary>
    public abstract class LoadingAd
    {
        protected string adUnitId;
        float loadedAt = float.MaxValue;

        protected void Load()
        {
            loadedAt = Time.time + 1f;
        }

        public bool IsLoaded()
        {
            return Time.time >= loadedAt;
        }

        protected void Unload()
        {
            loadedAt = float.MaxValue;
        }

        /// <summary>
        /// Whether an ad was loaded to be shown; if so, it is used up.
        /// </summary>
        protected bool UseUp()
        {
            if (!IsLoaded())
                return false;
            Unload();
            return true;
        }
    }

    public class InterstitialAd : LoadingAd
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            if (UseUp())
                Console.WriteLine("interstitial shown: " + adUnitId);
        }

        public void Destroy()
        {
            Unload();
        }
    }

    public class RewardBasedVideoAd : LoadingAd
    {
        // A host that starts the app afresh puts a new one here.
        public static RewardBasedVideoAd Instance { get; set; } = new RewardBasedVideoAd();
        // Set by the host when its user closes the next video before its end: then no reward.
        public bool closedEarly;

        public event EventHandler<EventArgs> OnAdOpening, OnAdStarted, OnAdClosed;
        // Never raised here: callers ask IsLoaded, no network fails, no ad leaves the application.
        public event EventHandler<EventArgs> OnAdLoaded { add { } remove { } }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
        }

        public void Show()
        {
            if (!UseUp())
                return;
            Console.WriteLine("rewarded video shown: " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            if (!closedEarly)
                OnAdRewarded?.Invoke(this, new Reward());
            closedEarly = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
