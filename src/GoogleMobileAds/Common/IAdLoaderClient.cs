/*
 * Contract for a platform ad loader: LoadAd starts a request, and its result arrives through the
 * failure event or the custom-template loaded event.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        void LoadAd(AdRequest request);

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
    };
}
