using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface to log AdLoader related information.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a request fails; OnCustomNativeTemplateAdLoaded is raised when a template ad
        /// loads.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Send an ad request to Google to load an ad.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);
    }
}
