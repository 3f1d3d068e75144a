/*
 * Exercises the main menu (scene 0), the garage (1) and character select (2) through clicks, mouse
 * drags, touches and PlayerPrefs. It checks scene changes, animator triggers, stored prefs and
 * which objects are shown. Play.Click calls a named object's method as "object.method", and the
 * Triggers, Shown and ShownCombinations helpers read the results back. Several tests rebuild a
 * scene with new prefs in the middle of the test to compare two starting states.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1-7, 32 and 33 through the main menu (0), the garage (1) and the character select (2).</summary>
public class MenuTests
{
	/// <summary>
	/// The animator's triggers are returned in the order they fired, so tests can compare exact
	/// sequences such as down then up.
	/// </summary>
	static string[] Triggers(string animator)
	{
		return GameObject.Find(animator).GetComponent<Animator>().triggers.ToArray();
	}

	static bool Shown(string name)
	{
		// GameObject.Find returns only active objects, so an inactive object counts as hidden
		// here.
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Each bike and rider pair is a child of Cylinder_rotate named comb_ followed by the bike and
	/// rider numbers, and only the chosen one is active.
	/// </summary>
	static string[] ShownCombinations()
	{
		return GameObject.Find("Cylinder_rotate").transform.Cast<Transform>()
			.Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	}

	// Job 1: the menu buttons cover the screen with "Loading..." while their scene loads; tapping the
	// rider or the bike model goes straight to its page.
	[Theory]
	[InlineData("Play_button.On_click", 3, true)]
	[InlineData("garage_call.on_click", 1, true)]
	[InlineData("character_call.on_click", 2, true)]
	[InlineData("hit_char.on_click_char", 2, false)]
	[InlineData("hit_char.on_click_garage", 1, false)]
	public void MenuButtonOpensItsScene(string button, int scene, bool loadingCover)
	{
		Play.Scene(0);
		Assert.True(Host.Click(button));
		Engine.Frame();
		// Only the menu buttons draw the Loading... cover; tapping the rider or bike model
		// switches scene without it.
		Assert.Equal(loadingCover, GUI.drawn.Contains("Loading..."));
		Assert.Equal(scene, Play.ActiveScene);
	}

	// Job 2
	[Fact]
	public void ExitPanelOpensRatesShowsMoreGamesResumesAndQuits()
	{
		Play.Scene(0);
		Play.Click("Exit_page.Onclick");
		Assert.Equal(new[] { "exit_down" }, Triggers("Exit_fir"));
		// The rate and more-games buttons each open a store page; quitting is requested only by
		// the Exit button, not by resume.
		Play.Click("Exit_page.Onclick_rateit");
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Developer", Application.openedURL);
		Play.Click("Exit_page.Onclick_moreApp");
		Assert.Equal("https://play.google.com/store/search?q=exampledeveloper&hl=en", Application.openedURL);
		Play.Click("Exit_page.Onclick_resume");
		Assert.Equal(new[] { "exit_down", "exit_up" }, Triggers("Exit_fir"));
		Assert.False(Application.quitRequested);
		Play.Click("Exit_page.Onclick_Exit");
		Assert.True(Application.quitRequested);
	}

	// Job 3
	[Fact]
	public void SettingsPanelOpensAndGoesBack()
	{
		Play.Scene(0);
		Play.Click("setting_show.Onclick");
		Assert.Equal(new[] { "set_trigger" }, Triggers("setting_fir"));
		Play.Click("setting_back.Onclick");
		Assert.Equal(new[] { "set_trigger", "set_back" }, Triggers("setting_fir"));
	}

	// Job 4: the music switch turns the menu music off and on, and it stays off in the next scene.
	[Fact]
	public void MusicAndSoundSwitches()
	{
		Play.Scene(0);
		AudioSource music = bg_music.Instance.GetComponent<AudioSource>();
		UISprite musicOn = GameObject.Find("music_check").GetComponent<UISprite>();
		UISprite musicOff = GameObject.Find("music_check_off").GetComponent<UISprite>();
		UISprite sound = GameObject.Find("soundCheck").GetComponent<UISprite>();
		Assert.True(music.enabled && musicOn.enabled && !musicOff.enabled);
		Assert.Equal("on", sound.spriteName);

		Play.Click("bg_music_on_off.music_press");
		Play.Click("bg_music_on_off.OnSoundClick");
		// Music off is stored as music_on 2 and on as 1; sound off is stored as 1, with its sprite
		// named off.
		Assert.Equal(2, PlayerPrefs.GetInt("music_on"));
		Assert.True(!music.enabled && !musicOn.enabled && musicOff.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("off", sound.spriteName);
		Play.Click("garage_call.on_click");
		Assert.Equal(1, Play.ActiveScene);
		// The same AudioSource is still in use after the garage loads, so the menu music object
		// carries over between scenes and stays off.
		Assert.Same(music, bg_music.Instance.GetComponent<AudioSource>());
		Assert.False(music.enabled);

		Play.Click("back_from_garage_to_main.On_click");
		Play.Click("bg_music_on_off.music_press");
		Play.Click("bg_music_on_off.OnSoundClick");
		Assert.Equal(1, PlayerPrefs.GetInt("music_on"));
		Assert.True(music.enabled);
		Assert.Equal("on", GameObject.Find("soundCheck").GetComponent<UISprite>().spriteName);
	}

	// Job 5: a locked bike keeps the player in the garage until it is bought with coins and picked.
	[Fact]
	public void GarageBrowseBuyPickAndLeave()
	{
		// The player has 2500 coins and owns bike 1, so bike 2 at 2000 is locked and the garage's
		// back button does nothing while it is shown.
		Play.Scene(1, ("coin", 2500), ("bike_no", 1));
		Assert.Equal("2500", Play.Label("count_coin"));
		Play.Click("Bike_changes.Onclick_2");
		Assert.True(Shown("bike_2") && !Shown("bike_1"));
		Assert.Equal("2000", Play.Label("bike_2_price"));
		Play.Click("back_from_garage_to_main.On_click");
		Assert.Equal(1, Play.ActiveScene);

		Play.Click("Bike_buy.On_click_2");
		Assert.Equal(new[] { "Down_buy" }, Triggers("buy_fir"));
		// Buying takes 2000, leaving 500, and hides the price, but bike_no stays 1 until the bike
		// is picked.
		Play.Click("Bike_buy.On_click_buy_2");
		Assert.Equal("500", Play.Label("count_coin"));
		Assert.False(Shown("bike_2_price"));
		Assert.Equal(1, PlayerPrefs.GetInt("bike_no"));
		Play.Click("Bike_changes.Onclick_2");
		Assert.Equal(2, PlayerPrefs.GetInt("bike_no"));
		Play.Click("back_from_garage_to_main.On_click");
		Assert.Equal(0, Play.ActiveScene);
		// Bike 2 with rider 1 gives player_index (2 - 1) * 3 + 1 = 4.
		Assert.Equal(4, PlayerPrefs.GetInt("player_index"));
	}

	// Job 6
	[Fact]
	public void CharacterSelectTurnsToTheRiderAndContinues()
	{
		Play.Scene(2);
		Assert.Equal(1, PlayerPrefs.GetInt("char_no"));
		Assert.True(Shown("ChooseRiders") && Shown("rickey_char"));
		// The four seconds give the camera time to finish turning to rider 2, ending at (2.5, 2.5,
		// 1.5) with a 105 degree yaw.
		Play.Click("charecter_change.Onclick_2", 4f);
		Assert.Equal(2, PlayerPrefs.GetInt("char_no"));
		Assert.True(Shown("reed_char") && !Shown("rickey_char") && !Shown("rockgen_char"));
		Transform cam = Camera.main.transform;
		Assert.Equal(new Vector3(2.5f, 2.5f, 1.5f), cam.position);
		Assert.True(Quaternion.Angle(Quaternion.Euler(10f, 105f, 0f), cam.rotation) < 0.1f);
		Play.Click("Lea_pa1_to_le_mode.On_click");
		Assert.Equal(3, Play.ActiveScene);
		// Continuing from character select stores comeback 3 and clears endless to 0.
		Assert.Equal(3, PlayerPrefs.GetInt("comeback"));
		Assert.Equal(0, PlayerPrefs.GetInt("endless"));
	}

	// Job 7, the menu part
	[Fact]
	public void MenuShowsTheChosenBikeAndRider()
	{
		Play.Scene(0, ("bike_no", 2), ("char_no", 3));
		Assert.Equal(new[] { "comb_23" }, ShownCombinations());
		// Bike 2 with rider 3 gives comb_23 and player_index (2 - 1) * 3 + 3 = 6.
		Assert.Equal(6, PlayerPrefs.GetInt("player_index"));
		Assert.True(Shown("bike_dirt") && !Shown("bike_rickey") && !Shown("bike_waves"));
		Assert.True(Shown("rockgen_char") && !Shown("rickey_char") && !Shown("reed_char"));
	}

	// Job 32: the models turn, the wheels spin, a drag turns the bike and rider and the spin carries on,
	// a pinch zooms the camera.
	[Fact]
	public void MenuDecorationTurnsSpinsDragsAndZooms()
	{
		Play.Scene(0);
		Transform[] turning = new[] { "display_menu", "display_char", "bg_rotaion", "front_wheel" }
			.Select(n => GameObject.Find(n).transform).ToArray();
		Quaternion[] before = turning.Select(t => t.rotation).ToArray();
		// Over 20 frames the four models turn 1, 6, 2 and 160 degrees, so 0.05, 0.3, 0.1 and 8
		// degrees per frame.
		Engine.Run(20f / 35f);
		float[] turned = turning.Select((t, i) => Quaternion.Angle(before[i], t.rotation)).ToArray();
		Assert.Equal(new[] { 1f, 6f, 2f, 160f }, turned.Select(a => (float)Math.Round(a, 1)));

		Transform bikeAndRider = GameObject.Find("Cylinder_rotate").transform;
		Quaternion start = bikeAndRider.rotation;
		Input.mousePosition = Camera.main.WorldToScreenPoint(bikeAndRider.position);
		Input.mouseHeld = true;
		Engine.Frame();
		// A 50 pixel drag turns the bike and rider 20 degrees, which is 0.4 degrees per pixel;
		// after release the turn carries on past 60 degrees within 0.5 s.
		Input.mousePosition += new Vector3(50f, 0f, 0f);
		Engine.Frame();
		Assert.Equal(20f, Quaternion.Angle(start, bikeAndRider.rotation), 1);
		Input.mouseHeld = false;
		Engine.Run(0.5f);
		Assert.True(Quaternion.Angle(start, bikeAndRider.rotation) > 60f);

		// Two touches moving apart by 10 pixels each form a pinch that sets the menu camera's
		// field of view to 50.
		Input.touches = new[]
		{
			new Touch { position = new Vector2(600f, 360f), deltaPosition = new Vector2(-10f, 0f) },
			new Touch { position = new Vector2(700f, 360f), deltaPosition = new Vector2(10f, 0f) }
		};
		Engine.Frame();
		Assert.Equal(50f, Camera.main.fieldOfView);
	}

	// Job 32: the viewport camera covers the frame's screen region and follows the zoom.
	[Fact]
	public void ViewportCameraFollowsItsFrame()
	{
		Play.Scene(0);
		Camera view = GameObject.Find("Viewport Camera").GetComponent<Camera>();
		Rect wide = view.rect;
		Assert.True(view.enabled);
		// The viewport camera's rect is centred on the screen, and its orthographic size equals
		// the rect height both before and after the pinch widens it.
		Assert.Equal(0.5f, wide.x + wide.width / 2f, 3);
		Assert.Equal(0.5f, wide.y + wide.height / 2f, 3);
		Assert.Equal(wide.height, view.orthographicSize);
		Input.touches = new[]
		{
			new Touch { position = new Vector2(600f, 360f), deltaPosition = new Vector2(-10f, 0f) },
			new Touch { position = new Vector2(700f, 360f), deltaPosition = new Vector2(10f, 0f) }
		};
		Engine.Frame();
		Assert.True(view.rect.height > wide.height);
		Assert.Equal(view.rect.height, view.orthographicSize);
	}

	// Job 33
	[Fact]
	public void PictureIsDownloadedOntoItsRenderer()
	{
		string path = Path.GetTempFileName();
		// The three bytes are written to a temporary file, and its file URI is used as the picture
		// address.
		File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
		Host.pictureUrl = new Uri(path).AbsoluteUri;
		try
		{
			Play.Scene(0);
			Renderer screen = GameObject.Find("WWWExample").GetComponent<Renderer>();
			// The download completes over later frames, so this polls up to 200 frames with 10 ms
			// sleeps.
			for (int i = 0; i < 200 && screen.material.mainTexture == null; i++)
			{
				Thread.Sleep(10);
				Engine.Frame();
			}
			Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)screen.material.mainTexture).bytes);
		}
		finally
		{
			// The address is reset and the file deleted even if an assertion fails, so later tests
			// start without a picture source.
			Host.pictureUrl = null;
			File.Delete(path);
		}
	}

	// An open exit or settings panel blocks the other menu buttons until it is closed.
	[Fact]
	public void OpenPanelBlocksTheMenuButtons()
	{
		Play.Scene(0);
		Play.Click("Exit_page.Onclick");
		foreach (string button in new[] { "Play_button.On_click", "garage_call.on_click", "character_call.on_click", "setting_show.Onclick" })
			Play.Click(button);
		Assert.Equal(0, Play.ActiveScene);
		// While the exit panel is open, no scene loads and settings does not open.
		Assert.Empty(Triggers("setting_fir"));
		Play.Click("Exit_page.Onclick_resume");
		Play.Click("setting_show.Onclick");
		// Once settings is open, the exit button fires no trigger, so Exit_fir still shows only
		// the earlier down and up.
		Play.Click("Exit_page.Onclick");
		Play.Click("Play_button.On_click");
		Assert.Equal(0, Play.ActiveScene);
		Assert.Equal(new[] { "exit_down", "exit_up" }, Triggers("Exit_fir"));
		Play.Click("setting_back.Onclick");
		// A second back press adds no trigger, because the panel is already closed.
		Play.Click("setting_back.Onclick");
		Assert.Equal(new[] { "set_trigger", "set_back" }, Triggers("setting_fir"));
		Play.Click("Play_button.On_click");
		Assert.Equal(3, Play.ActiveScene);
		// Play from the main menu stores comeback 1, against 2 from the garage and 3 from
		// character select.
		Assert.Equal(1, PlayerPrefs.GetInt("comeback"));
	}

	// Bike prices: one coin short opens the insufficient-coins panel, the price itself buys the bike.
	[Theory]
	[InlineData(2, 2000)]
	[InlineData(3, 3000)]
	[InlineData(4, 5000)]
	public void BikeCostsItsPrice(int bike, int price)
	{
		Play.Scene(1, ("coin", price - 1), ("bike_no", 1));
		Play.Click("Bike_changes.Onclick_" + bike);
		Play.Click("Bike_buy.On_click_" + bike);
		// One coin short, the insufficient-coins panel plays on the setting_fir animator and the
		// confirm panel stays closed.
		Assert.Equal(new[] { "insufficent" }, Triggers("setting_fir"));
		Assert.Empty(Triggers("buy_fir"));

		Play.Scene(1, ("coin", price), ("bike_no", 1));
		Play.Click("Bike_changes.Onclick_" + bike);
		Play.Click("Bike_buy.On_click_" + bike);
		// The confirm click is On_click_buy_2 for every bike, and buying stores 1 under
		// bike_Nprice to mark that bike as owned.
		Play.Click("Bike_buy.On_click_buy_2");
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("bike_" + bike + "price"));
		Assert.False(Shown("bike_" + bike + "_price"));
		Play.Click("Bike_changes.Onclick_" + bike);
		Assert.Equal(bike, PlayerPrefs.GetInt("bike_no"));
		Play.Click("back_from_garage_to_main.On_click");
		Assert.Equal(0, Play.ActiveScene);
		// Bike 3 gives player_index 7 and bike 4 gives 10, each with rider 1.
		Assert.Equal((bike - 1) * 3 + 1, PlayerPrefs.GetInt("player_index"));
	}

	// Backing out of the insufficient-coins panel or cancelling the confirm panel buys nothing.
	[Fact]
	public void LeavingTheBuyPanelsBuysNothing()
	{
		Play.Scene(1, ("coin", 100), ("bike_no", 1));
		Play.Click("Bike_changes.Onclick_2");
		Play.Click("Bike_buy.On_click_2");
		// The tap-to-buy prompt is hidden while the insufficient-coins panel is open and shown
		// again after backing out.
		Assert.False(Shown("taptobuy"));
		Play.Click("Bike_buy.On_click_insufficent_back");
		Assert.Equal(new[] { "insufficent", "insufficent_back" }, Triggers("setting_fir"));
		Assert.True(Shown("taptobuy"));

		Play.Scene(1, ("coin", 3000), ("bike_no", 1));
		Play.Click("Bike_changes.Onclick_3");
		Play.Click("Bike_buy.On_click_3");
		// Cancelling plays buy_upp and leaves the 3000 coins and bike_3price unchanged.
		Play.Click("Bike_buy.On_click_cancle");
		Assert.Equal(new[] { "Down_buy", "buy_upp" }, Triggers("buy_fir"));
		Assert.True(Shown("taptobuy3"));
		Assert.Equal(3000, PlayerPrefs.GetInt("coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("bike_3price"));
	}

	// The garage exits blink the lock while a locked bike is shown; Continue goes to the mode page.
	[Fact]
	public void LockedBikeBlocksTheGarageExits()
	{
		Play.Scene(1, ("bike_no", 1));
		Play.Click("Bike_changes.Onclick_3");
		// Home with locked bike 3 shown stays in the garage and enlarges the lock image, which
		// returns to scale 1 within a second.
		Play.Click("bike_change_stop.On_bikechange_Home");
		Assert.Equal(1, Play.ActiveScene);
		Transform lockImage = GameObject.Find("lockBlinkImage").transform;
		Assert.True(lockImage.localScale.x > 1f);
		Engine.Run(1f);
		Assert.Equal(Vector3.one, lockImage.localScale);
		Play.Click("bike_change_stop.On_bikechange_continue");
		Assert.Equal(1, Play.ActiveScene);
		Play.Click("Bike_changes.Onclick_1");
		Play.Click("bike_change_stop.On_bikechange_continue");
		// Continue with owned bike 1 opens the mode page (scene 3) and stores comeback 2.
		Assert.Equal(3, Play.ActiveScene);
		Assert.Equal(2, PlayerPrefs.GetInt("comeback"));
	}

	// player_index for every owned bike and rider; a fresh save starts with bike 1 and rider 1.
	[Fact]
	public void EachBikeAndRiderHasItsModelAndPlayerIndex()
	{
		Play.Scene(0);
		Assert.Equal(new[] { "comb_11" }, ShownCombinations());
		Assert.Equal(1, PlayerPrefs.GetInt("player_index"));
		for (int bike = 1; bike <= 4; bike++)
			for (int rider = 1; rider <= 3; rider++)
			{
				Play.Scene(0, ("bike_no", bike), ("char_no", rider));
				Assert.Equal(new[] { "comb_" + bike + rider }, ShownCombinations());
				// player_index is (bike - 1) * 3 + rider, running from 1 for bike 1 with rider 1
				// to 12 for bike 4 with rider 3.
				Assert.Equal((bike - 1) * 3 + rider, PlayerPrefs.GetInt("player_index"));
			}
	}

	// The hints hide after a while, and from the start once they have been counted often enough.
	[Theory]
	[InlineData(1, "ChooseBike", "choosebike")]
	[InlineData(2, "ChooseRiders", "chooseriders")]
	public void HintHidesAfterAWhile(int scene, string hint, string seen)
	{
		Play.Scene(scene);
		Assert.True(Shown(hint));
		// Within ten seconds the hint hides and its counter is raised; starting with a count of 9
		// hides it from the first frame.
		Engine.Run(10f);
		Assert.False(Shown(hint));
		Assert.True(PlayerPrefs.GetInt(seen) > 0);
		Play.Scene(scene, (seen, 9));
		Assert.False(Shown(hint));
	}
}
