/*
 * Exercises the panels of the level scenes. Each test loads a level through Start, which waits out
 * the countdown, then either moves the player onto FinishPoint or lets a short TimeAttackRecord
 * run out. Arrive waits until the Player-tagged object is gone, which the tests take as a result
 * panel being up, then runs one more frame. Text looks up a panel's child labels by name and gives
 * null while they are absent, which also lets Until wait for a panel. Store, ad and Facebook
 * outcomes are set through static fields on those library classes and reset in finally blocks, so
 * later tests start from the failing default.
 */
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The level scene's panels (jobs 23-31): pause, the result panels and their exits, the shop, the
/// in-app store, ads, Facebook, the leaderboard and the gift box. Level 1 (scene 13) counts down from the
/// player's Time Attack record: 40 s leaves time to ride to the finish, 3 s runs out.</summary>
public class PanelTests
{
	/// <summary>Loads a level and runs past the 3-2-Go countdown.</summary>
	static void Start(int scene, params (string key, int value)[] prefs)
	{
		Play.Level(scene, prefs);
		// Play.Level has already run 2.1 s; these 0.9 s bring it to 3 s in all.
		Engine.Run(0.9f);
	}

	/// <summary>Runs frames until done, at most the given seconds.</summary>
	static void Until(System.Func<bool> done, float seconds = 10f)
	{
		// The limit counts game time through Time.deltaTime, not frames. done is tested before
		// each frame, so a condition that is already true runs none. On timeout the loop simply
		// returns, and the caller's asserts report the failure.
		for (float t = 0; t < seconds && !done(); t += Time.deltaTime) Engine.Frame();
	}

	/// <summary>Until a panel has slid in over the road: its finish hides the player.</summary>
	static void Arrive()
	{
		Until(() => Play.Player() == null);
		Engine.Frame();
	}

	/// <summary>Rides onto the finish line and waits for the panel.</summary>
	static void Finish()
	{
		// The player is placed on the finish line instead of riding there.
		Play.Player().transform.position = GameObject.Find("FinishPoint").transform.position;
		Arrive();
	}

	/// <summary>A label shown in a panel (null when hidden).</summary>
	static string Text(string panel, string label)
	{
		// GetComponentsInChildren without includeInactive skips inactive labels, so a hidden label
		// also reads as null; the first label with a matching name wins.
		foreach (UILabel l in GameObject.Find(panel).GetComponentsInChildren<UILabel>())
			if (l.name == label) return l.text;
		return null;
	}

	[Fact] // job 23
	public void PauseStopsTheClockResumesAndLeaves()
	{
		Start(13, ("TimeAttackRecord", 40));
		Play.Click("PauseController.OnPauseClick", 1f);
		Assert.Equal("Paused", Play.Label("PauseTitle"));
		// secLeft must not move during 2 s of pause, and must drop after resume.
		int left = SecDisplayLevel1.secLeft;
		Engine.Run(2f);
		Assert.Equal(left, SecDisplayLevel1.secLeft);
		Play.Click("PauseController.OnResumeClick", 1f);
		Assert.Null(GameObject.Find("PauseContainer"));
		Engine.Run(2f);
		Assert.True(SecDisplayLevel1.secLeft < left);

		PauseController before = Object.FindObjectsOfType<PauseController>()[0];
		Play.Click("PauseController.OnPauseClick", 1f);
		Play.Click("PauseController.OnExitClick", 1f);
		Assert.Equal(13, Play.ActiveScene);
		// After Exit reloads scene 13, the old controller compares equal to null through Unity's
		// destroyed-object equality, and isPaused is false again.
		Assert.True(before == null);
		Assert.False(GameController.isPaused);

		// Exit reloaded the level, so its countdown runs again before the pause button is used.
		Engine.Run(2f);
		Play.Click("PauseController.OnPauseClick", 1f);
		Play.Click("PauseController.OnHomeClick", 1f);
		Assert.Equal(0, Play.ActiveScene);
	}

	[Fact] // job 24
	public void LevelCompleteSavesTheRewardsAndSpendsATokenOnTheWheel()
	{
		// The 3000 earned with a 40 s record is added to TotalCash 500, giving 3500, and key "1"
		// stores it as the level's best.
		Start(13, ("TimeAttackRecord", 40), ("TotalCash", 500), ("spinwheel", 2));
		Finish();
		Assert.Equal("Level Complete", Text("LevelCompleteContainer", "CompleteTitle"));
		Assert.StartsWith("You completed in just", Text("LevelCompleteContainer", "Reason"));
		Assert.Equal("$3000", Text("LevelCompleteContainer", "EarnedCash"));
		Assert.Equal("$3000", Text("LevelCompleteContainer", "LevelBestCash"));
		Assert.Equal("1", Text("LevelCompleteContainer", "PositionLabel"));
		Assert.Equal("3500", Text("LevelCompleteContainer", "TotalCash"));
		Assert.Equal("2", Text("LevelCompleteContainer", "TotalSpinWheel"));
		Assert.Equal(3000, PlayerPrefs.GetInt("1"));
		Assert.Equal(3500, PlayerPrefs.GetInt("TotalCash"));

		Play.Click("LevelCompleteContainer.SpinWheelPressed", 1f);
		Assert.Equal(53, Play.ActiveScene);
		// Going to the wheel spends one token (2 to 1) and stores 13 as the level to come back to.
		Assert.Equal(1, PlayerPrefs.GetInt("spinwheel"));
		Assert.Equal(13, PlayerPrefs.GetInt("activeSceneIndex"));
	}

	[Fact] // job 25
	public void LevelFailedPanelShowsWhyAndReplays()
	{
		// A 3 s record runs out during Arrive; the failed panel shows X as position and the 70
		// coins as they stand.
		Start(13, ("TimeAttackRecord", 3), ("coin", 70));
		Arrive();
		Assert.True(GameController.isLevelFailed);
		Assert.Equal("Level Failed", Text("LevelFailedContainer", "FailTitle"));
		Assert.Equal("Out of time.", Text("LevelFailedContainer", "Reason"));
		Assert.Equal("X", Text("LevelFailedContainer", "PositionLabel"));
		Assert.Equal("70", Text("LevelFailedContainer", "TotalCoin"));
		LevelFailed first = Object.FindObjectsOfType<LevelFailed>()[0];
		Play.Click("LevelFailedContainer.ReplayPressed", 1f);
		Assert.Equal(13, Play.ActiveScene);
		Assert.True(first == null);
		Assert.False(GameController.isLevelFailed);
	}

	[Fact] // job 26
	public void ShopSellsPowerUpsAndSpinsForCoins()
	{
		Start(13, ("TimeAttackRecord", 40), ("coin", 700), ("magnet", 2));
		Finish();
		Play.Click("LevelCompleteContainer.ShopPressed", 1f);
		// The base is read after the panel opens instead of assuming 700. The four buys cost 650
		// together, and the magnet count goes from 2 to 3.
		int coins = PlayerPrefs.GetInt("coin");
		Assert.Equal(coins + "", Text("ShopWindowContainer", "CoinCount"));
		foreach (string item in new[] { "Magnet", "Shield", "Booster", "SpinWheel" })
			Play.Click("ShopWindowContainer.On" + item + "BuyClick");
		Assert.Equal(3, PlayerPrefs.GetInt("magnet"));
		Assert.Equal(1, PlayerPrefs.GetInt("shield"));
		Assert.Equal(1, PlayerPrefs.GetInt("booster"));
		Assert.Equal(1, PlayerPrefs.GetInt("spinwheel"));
		Assert.Equal(coins - 650, PlayerPrefs.GetInt("coin"));
		Assert.Equal("3", Text("ShopWindowContainer", "MagnetCount"));
		Assert.Equal(coins - 650 + "", Text("ShopWindowContainer", "CoinCount"));
		Play.Click("ShopWindowContainer.OnBackPress", 1f);
		// Back from the shop refreshes the coin and token labels on the level-complete panel.
		Assert.Equal(coins - 650 + "", Text("LevelCompleteContainer", "TotalCoin"));
		Assert.Equal("1", Text("LevelCompleteContainer", "TotalSpinWheel"));
	}

	[Fact] // job 27
	public void InAppPackAddsCoinsOnlyWhenTheStorePays()
	{
		Start(13, ("TimeAttackRecord", 40), ("coin", 40));
		Finish();
		Play.Click("LevelCompleteContainer.ShopPressed", 1f);
		Play.Click("ShopWindowContainer.OnBuyPress", 1f);
		int coins = PlayerPrefs.GetInt("coin");
		Assert.Equal(coins + "", Text("InAppContainer", "CoinCount"));
		Play.Click("InAppContainer.On_100_CoinBuyClick");
		// With the store not paying, the pack click leaves the coins as they were.
		Assert.Equal(coins, PlayerPrefs.GetInt("coin"));
		UnityPurchasing.pays = true;
		try
		{
			Play.Click("InAppContainer.On_100_CoinBuyClick");
		}
		finally
		{
			UnityPurchasing.pays = false;
		}
		// Once the store pays, exactly 100 is added, and Back carries the new count to the shop's
		// label.
		Assert.Equal(coins + 100, PlayerPrefs.GetInt("coin"));
		Play.Click("InAppContainer.OnBackPress", 1f);
		Assert.Equal(coins + 100 + "", Text("ShopWindowContainer", "CoinCount"));
	}

	[Fact] // job 28
	public void RewardedVideoPaysAndAnInterstitialShowsOnEveryOtherReplay()
	{
		Start(13, ("TimeAttackRecord", 3), ("coin", 5));
		int ads = InterstitialAd.shown.Count;
		Arrive();
		// The first failure shows one interstitial.
		Assert.Equal(ads + 1, InterstitialAd.shown.Count);
		Advertisement.result = ShowResult.Finished;
		try
		{
			Play.Click("LevelFailedContainer.OnWatchVideoClick");
		}
		finally
		{
			Advertisement.result = ShowResult.Failed;
		}
		// A finished rewarded video adds 20 coins (5 to 25) and refreshes the label.
		Assert.Equal(25, PlayerPrefs.GetInt("coin"));
		Assert.Equal("25", Text("LevelFailedContainer", "TotalCoin"));

		Play.Click("LevelFailedContainer.ReplayPressed", 1f);
		Arrive();
		Assert.Equal(ads + 1, InterstitialAd.shown.Count);
		Play.Click("LevelFailedContainer.ReplayPressed", 1f);
		Arrive();
		// The first replay shows no interstitial; the second shows one.
		Assert.Equal(ads + 2, InterstitialAd.shown.Count);
	}

	[Fact] // job 29
	public void ShareAndInviteReachFacebookOnce()
	{
		Start(13, ("TimeAttackRecord", 3));
		Arrive();
		int shared = FB.shared.Count, invited = FB.invited.Count;
		Play.Click("LevelFailedContainer.OnFbShareClick");
		Play.Click("LevelFailedContainer.OnFbInviteClick");
		Assert.Equal(shared + 1, FB.shared.Count);
		Assert.Equal(invited + 1, FB.invited.Count);
		// Each click reaches Facebook exactly once, and both request flags are cleared afterwards.
		Assert.False(FbScript.fbShare || FbScript.fbInvite);
	}

	[Fact] // jobs 30 and 25: the Endless distance record
	public void NewEndlessRecordIsSubmittedAndTheBoardShown()
	{
		// Scene 11 is the Endless level: it is ridden for 14 s, braked for 2 s, then ended by a
		// crash.
		Start(11);
		Host.HoldAccelerator();
		Engine.Run(14f);
		int ridden = SpeedoMeter.distance;
		Host.Hold("Brake");
		Engine.Run(2f);
		Assert.True(SpeedoMeter.distance > ridden); // the mend: the distance adds up while the bike slows
		Host.HoldAccelerator();
		// A car pulls in just ahead of the bike.
		GameObject player = Play.Player();
		Object car = Resources.Load("TrafficVehicle/car2/Beeta", typeof(GameObject));
		// The car is placed 0.5 units ahead on z so the bike runs into it at once.
		Object.Instantiate(car, player.transform.position + new Vector3(0f, 0f, 0.5f), Quaternion.identity);
		Arrive();
		int km = PlayerPrefs.GetInt("MaxDist");
		// The record in MaxDist must be at least 1 km, shown with a " km" suffix in both labels,
		// and be the last score reported to the leaderboard.
		Assert.True(km >= 1);
		Assert.Equal(km + " km", Text("LevelFailedContainer", "PositionLabel"));
		Assert.Equal(km + " km", Text("LevelFailedContainer", "LevelBestCash"));
		Assert.Equal(km, Social.reportedScores["YOUR_LEADERBOARD_ID"][Social.reportedScores["YOUR_LEADERBOARD_ID"].Count - 1]);
		int shown = Social.leaderboardsShown;
		Play.Click("LevelFailedContainer.OnLeaderBoardClick");
		Assert.Equal(shown + 1, Social.leaderboardsShown);
	}

	[Fact] // job 31
	public void GiftBoxOpensOnTheThirdTapAndPaysCoins()
	{
		Start(13, ("TimeAttackRecord", 40), ("coin", 10));
		GameObject player = Play.Player();
		GameObject pickup = Host.Make("GiftBox", null, "CoinBox");
		pickup.transform.position = player.transform.position;
		// A trigger collider at the player's position makes the pickup land within 0.1 s.
		pickup.AddComponent<BoxCollider>().isTrigger = true;
		Engine.Run(0.1f);
		Assert.True(PlayerController.isGotGiftBox);
		Finish();
		GameObject box = GameObject.Find("Box");
		// Three taps open the box: Box is hidden and the Blast particles play.
		for (int i = 0; i < 3; i++) Play.Click("GifBoxContainer.OnGiftBoxClick", 1f);
		Assert.False(box.activeSelf);
		Assert.True(GameObject.Find("Blast").GetComponent<ParticleSystem>().isPlaying);
		Until(() => GameObject.Find("GifBoxContainer") == null);
		// From 10 coins, the gift pays between 50 and 99; Play.Scene seeds Random with 1 on every
		// load.
		Assert.InRange(PlayerPrefs.GetInt("coin"), 60, 109);
		Until(() => Text("LevelCompleteContainer", "CompleteTitle") != null);
		Assert.Equal(PlayerPrefs.GetInt("coin") + "", Text("LevelCompleteContainer", "TotalCoin"));
	}

	[Fact] // job 24: where SpeedoMeter.Reload (and ReloadNow) take each exit
	public void ResultPanelExitRoutes()
	{
		// Next after a league's last level goes to the leagues page; League counts that level in its league.
		foreach (var (scene, button, to) in new[] { (13, "LevelCompleteContainer.ReplayPressed", 13),
			(13, "SpeedoMeter.ReloadNow", 13), (13, "LevelCompleteContainer.HomePressed", 0),
			(23, "LevelCompleteContainer.NextPressed", 7), (32, "LevelCompleteContainer.NextPressed", 4),
			(32, "LevelCompleteContainer.OnLeagueClick", 7), (41, "LevelCompleteContainer.OnLeagueClick", 8),
			(12, "LevelCompleteContainer.OnLeagueClick", 4) })
		{
			// Each pass restarts from fresh PlayerPrefs; the old panel compares equal to null once
			// the exit has destroyed it.
			Start(scene, ("TimeAttackRecord", 40));
			Finish();
			LevelComplete panel = Object.FindObjectsOfType<LevelComplete>()[0];
			Play.Click(button, 1f);
			Assert.Equal(to, Play.ActiveScene);
			Assert.True(panel == null);
		}
	}

	[Theory] // job 24: only the gain over the level's best cash is added to TotalCash
	[InlineData(40, 1500, 2000, "$3000", 3000, 3500)]
	[InlineData(8, 3000, 2000, "$1500", 3000, 2000)]
	public void LevelCompleteAddsOnlyTheGainOverTheBest(int record, int best, int total, string earned, int newBest, int newTotal)
	{
		// Row 1: a 40 s record earns 3000 over a best of 1500, so the gain of 1500 lifts the total
		// from 2000 to 3500. Row 2: an 8 s record earns 1500, below the 3000 best, so the best and
		// the total stay the same.
		Start(13, ("TimeAttackRecord", record), ("1", best), ("TotalCash", total));
		Finish();
		Assert.Equal(earned, Text("LevelCompleteContainer", "EarnedCash"));
		Assert.Equal("$" + newBest, Text("LevelCompleteContainer", "LevelBestCash"));
		Assert.Equal(newBest, PlayerPrefs.GetInt("1"));
		Assert.Equal(newTotal, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact] // job 26: the not-enough-coins branch
	public void ShopRefusesWhatTheCoinsDoNotCover()
	{
		Start(13, ("TimeAttackRecord", 40), ("coin", 250));
		Finish();
		Play.Click("LevelCompleteContainer.ShopPressed", 1f);
		Play.Click("ShopWindowContainer.OnBoosterBuyClick");
		Assert.Equal(0, PlayerPrefs.GetInt("booster"));
		// The booster is refused at 250 coins, and its BoosterBuy collider is off.
		Assert.False(GameObject.Find("BoosterBuy").GetComponent<Collider>().enabled);
		Play.Click("ShopWindowContainer.OnShieldBuyClick");
		Play.Click("ShopWindowContainer.OnMagnetBuyClick");
		Assert.Equal(1, PlayerPrefs.GetInt("shield"));
		Assert.Equal(0, PlayerPrefs.GetInt("magnet"));
		// The shield cost 200 of the 250, which leaves too few coins for the magnet.
		Assert.Equal(50, PlayerPrefs.GetInt("coin"));
		PlayerPrefs.SetInt("coin", 300);
		// Play.Click asserts that the click lands, so this frame must re-enable BoosterBuy from
		// the raised coins; buying the booster then spends all 300.
		Engine.Frame();
		Play.Click("ShopWindowContainer.OnBoosterBuyClick");
		Assert.Equal(1, PlayerPrefs.GetInt("booster"));
		Assert.Equal("0", Text("ShopWindowContainer", "CoinCount"));
	}
}
