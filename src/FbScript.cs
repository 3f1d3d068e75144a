using System;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Acts on the Facebook buttons of the level complete and level failed panels, which only set
/// fbShare or fbInvite: it shares the game's store link or sends it as an invite, then clears the
/// flag.
/// </summary>
public class FbScript : MonoBehaviour
{
	public static bool fbShare;
	public static bool fbInvite;

	// The store link that Exit_page's rate button opens.
	public string gameLink = "https://play.google.com/store/apps/developer?id=Example+Developer";

	void Awake ()
	{
		FB.Init();
	}

	void Update ()
	{
		// A flag set before Facebook is ready waits for it.
		if (!FB.IsInitialized)
		{
			return;
		}
		if (fbShare)
		{
			fbShare = false;
			FB.ShareLink(new Uri(gameLink));
		}
		if (fbInvite)
		{
			fbInvite = false;
			FB.Mobile.AppInvite(new Uri(gameLink));
		}
	}
}
