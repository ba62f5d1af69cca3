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

    public class InterstitialAd
    {
        string adUnitId;
        float loadedAt = float.MaxValue;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loadedAt = Time.time + 1f;
        }

        public bool IsLoaded()
        {
            return Time.time >= loadedAt;
        }

        public void Show()
        {
            if (!IsLoaded())
                return;
            loadedAt = float.MaxValue;
            Console.WriteLine("interstitial shown: " + adUnitId);
        }

        public void Destroy()
        {
            loadedAt = float.MaxValue;
        }
    }

    public class RewardBasedVideoAd
    {
        // A host that starts the app afresh puts a new one here.
        public static RewardBasedVideoAd Instance { get; set; } = new RewardBasedVideoAd();
        string adUnitId;
        float loadedAt = float.MaxValue;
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
            loadedAt = Time.time + 1f;
        }

        public bool IsLoaded()
        {
            return Time.time >= loadedAt;
        }

        public void Show()
        {
            if (!IsLoaded())
                return;
            loadedAt = float.MaxValue;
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
