// Stands in for the Google Mobile Ads interstitial (GoogleMobileAds.Api: InterstitialAd, AdRequest.Builder).
// Shows nothing: loading marks the ad loaded, showing a loaded ad records its ad unit id.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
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

	public class InterstitialAd
	{
		// One entry per ad shown: the ad unit id it was made with.
		public static readonly List<string> shown = new List<string>();

		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
			{
				shown.Add(adUnitId);
				loaded = false;
			}
		}
	}
}
