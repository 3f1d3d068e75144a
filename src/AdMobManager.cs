using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one interstitial ad loaded; SpeedoMeter.Reload shows it through _AdMobInstance.
/// </summary>
public class AdMobManager : MonoBehaviour
{
	public static AdMobManager _AdMobInstance;

	public string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	InterstitialAd interstitial;

	void Awake ()
	{
		_AdMobInstance = this;
		RequestInterstitial();
	}

	public void showInterstitial ()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		// An interstitial shows once, so the next one is loaded now.
		RequestInterstitial();
	}

	void RequestInterstitial ()
	{
		interstitial = new InterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
