using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class Exit_page : MonoBehaviour {

	bool _once;
	public static bool rest_button_ThrowExit;

	// Use this for initialization
	void Start () {
		_once = false;
		rest_button_ThrowExit = false; // but you can throw only 1 page.
	}
	
	public void Onclick()
	{
		// Opens only while settings is hidden, so the exit and settings panels never show
		// together.
		if (!setting_show.rest_button_throwsetting) // click it only two page will open.
		{
			Exit_fir.Exit_animation.SetTrigger ("exit_down");
			// While true, play, garage, character and settings clicks are ignored.
			rest_button_ThrowExit = true;
		}
	}
	// when you click exit No button back to menu
	public void Onclick_resume()
	{
		// Clearing this lets the menu buttons respond again.
		rest_button_ThrowExit = false;
		Exit_fir.Exit_animation.SetTrigger ("exit_up");
	}
	// Now you don't like this game so play another game. so click to open browse
	public void Onclick_rateit()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
	// now you want to exit be press it.
	public void Onclick_Exit()
	{
		print ("Exit");
		Application.Quit ();
	}
	// you like this game and you want another games so you can open inmein more game
	public void Onclick_moreApp()
	{
		Application.OpenURL ("https://play.google.com/store/search?q=exampledeveloper&hl=en");
	}
}
