using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines an interface for banner capabilities that need to be overriden by platform-specific
    /// implementations.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Outcomes arrive through these events since LoadAd returns nothing; subscribe before
        /// loading.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

		// Creates a banner view.
		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

		/// Loads an ad.
		void LoadAd (AdRequest request);

		/// Shows the banner view.
		void ShowBannerView ();

		/// Hides the banner view.
		void HideBannerView ();

		/// Destroys the banner view and releases all of its resources.
		void DestroyBannerView ();
	}
}
