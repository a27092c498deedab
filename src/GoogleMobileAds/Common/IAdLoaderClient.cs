/*
 * Declares an ad loader contract: LoadAd takes an AdRequest, and its results are reported through
 * events for a failed load and for a loaded custom native template ad.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd (AdRequest request);
    }
}
