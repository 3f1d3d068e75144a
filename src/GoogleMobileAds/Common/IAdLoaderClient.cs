using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an interface for AdLoader capabilities that need to be overriden by platform
    /// specific implementations.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Load outcomes come through these events, since LoadAd returns nothing.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
