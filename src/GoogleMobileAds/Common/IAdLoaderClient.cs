using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for the client side of the ad loader.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Results of LoadAd come back through these two events, not a return value.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
