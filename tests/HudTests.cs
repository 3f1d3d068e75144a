using UnityEngine;
using Xunit;

/// <summary>The level HUD and goals (jobs 17, 21 and 22's HUD part): power-ups with their bars, the timers,
/// counters, cash tiers and finish-line checks of the levels, the speedometer, progress bar, hints and coins.
/// Scene 12 is Time Attack, scene N + 12 level N.</summary>
public class HudTests
{
	/// <summary>The rider rides onto the finish line.</summary>
	static void Finish()
	{
		Play.Player().transform.position = GameObject.Find("FinishPoint").transform.position;
		Engine.Frame();
	}

	/// <summary>The rider picks up coins: the scene's coins dropped where the bike is.</summary>
	static void Coins(int count)
	{
		GameObject coin = Object.FindObjectsOfType<InstantiateController>()[0].coin;
		for (int i = 0; i < count; i++) Object.Instantiate(coin, Play.Player().transform.position, Quaternion.identity);
		Engine.Frame();
	}

	/// <summary>Runs frames while the timer shows more than the given seconds left.</summary>
	static void Until(int secondsLeft)
	{
		while (sec_display.secLeft > secondsLeft) Engine.Frame();
	}

	static float Fill(string sprite) { return GameObject.Find(sprite).GetComponent<UISprite>().fillAmount; }

	[Fact] // job 17
	public void PowerUpsSpendTheStockAndRunOutWithTheirBars()
	{
		Play.Level(11, ("shield", 2), ("booster", 1), ("magnet", 1));
		Assert.Equal("2", Play.Label("ShieldStock"));
		Assert.Null(GameObject.Find("ShieldBar"));
		Play.Click("SpeedoMeter.OnUSeBoosterClick");
		Assert.False(PlayerController.useBoosterNow);

		Play.Click("PowerUps.OnShieldClick");
		Assert.Equal("1", Play.Label("ShieldStock"));
		Assert.Equal(1, PlayerPrefs.GetInt("shield"));
		Assert.True(PlayerController.isGotShield && Play.Player().GetComponent<Collider>().isTrigger);
		Play.Click("PowerUps.OnBoosterClick");
		Assert.Equal(1, PlayerPrefs.GetInt("booster"));
		Play.Click("PowerUps.OnMagnetClick");
		Assert.Equal("0", Play.Label("MagnetStock"));
		Assert.True(PlayerController.isGotMagnet);
		Engine.Run(7.4f);
		Assert.InRange(Fill("ShieldBar"), 0.45f, 0.55f);
		Assert.InRange(Fill("MagnetBar"), 0.6f, 0.66f);

		Engine.Run(8f);
		Assert.False(PlayerController.isGotShield || Play.Player().GetComponent<Collider>().isTrigger);
		Assert.Null(GameObject.Find("ShieldBar"));
		Play.Click("PowerUps.OnBoosterClick");
		Assert.Equal("0", Play.Label("BoosterStock"));
		Assert.True(PlayerController.useBoosterNow && Play.Player().GetComponent<Collider>().isTrigger);
		Engine.Run(5f);
		Assert.False(PlayerController.isGotMagnet);
		Assert.InRange(Fill("BoosterBar"), 0.6f, 0.7f);
		Assert.Equal(0.65f, PlayerController.max_player_speed2, 3);
		Engine.Run(10.5f);
		Assert.False(PlayerController.useBoosterNow || PlayerController.isGotBooster);
		Assert.Null(GameObject.Find("BoosterBar"));
		Assert.Equal(0.6f, Play.Player().GetComponent<PlayerController>().max_player_speed, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact] // job 17, the mend: a pause holds the power-up loop off and the game music on; resuming swaps them back
	public void PauseHoldsThePowerUpLoopOff()
	{
		Play.Level(14, ("magnet", 1), ("sound", 2), ("music_on", 1));
		Play.Click("PowerUps.OnMagnetClick");
		AudioSource power = GameObject.Find("PowerUps").GetComponent<AudioSource>();
		Assert.True(power.isPlaying && !GameController.audiosource.isPlaying);
		Play.Click("PauseController.OnPauseClick", 1f);
		for (int f = 0; f < 3; f++)
		{
			Engine.Frame();
			Assert.True(!power.isPlaying && GameController.audiosource.isPlaying);
		}
		Play.Click("PauseController.OnResumeClick", 1f);
		Assert.True(power.isPlaying && !GameController.audiosource.isPlaying);
		Assert.Equal("sound/power_up_loop", power.clip.name);
	}

	[Fact] // job 21: level 5, 80 coins when the time is out
	public void Level5CompletesWithEightyCoinsAtTheEndOfTheTime()
	{
		Play.Level(17);
		Assert.Equal("60", Play.Label("Timer"));
		Assert.Equal(" / 100", Play.Label("Target"));
		Coins(80);
		Assert.Equal("80", Play.Label("AchievedTarget"));
		Engine.Run(30f);
		Assert.Equal("30", Play.Label("Timer"));
		Assert.InRange(Fill("BikeBar"), 0.49f, 0.51f);
		Assert.False(GameController.isLevelComplete);
		Engine.Run(30.5f);
		Assert.True(GameController.isLevelComplete && !GameController.isLevelFailed);
		Assert.Equal(500, PlayerController.thisLevelCash);
		Assert.Equal("Race Completed. You collected 80 coins.", LevelComplete.reasonText);
		Engine.Run(1f);
		Assert.Equal(500, PlayerPrefs.GetInt("5"));
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
	}

	[Fact] // job 21: level 11 pays by the seconds left at the finish
	public void FinishLevelPaysBySecondsLeft()
	{
		foreach ((int left, int cash) in new[] { (12, 3000), (7, 1500), (3, 500) })
		{
			Play.Level(23);
			Until(left);
			Assert.False(GameController.isLevelComplete);
			Finish();
			Assert.True(GameController.isLevelComplete);
			Assert.Equal(cash, PlayerController.thisLevelCash);
			Assert.Equal("You completed in just " + (60 - left) + " seconds", LevelComplete.reasonText);
		}
	}

	[Theory] // job 21: level 2, at least 3 close passes when the time runs out, else it fails
	[InlineData(3, true, "Race completed. You did 3 close overtakes")]
	[InlineData(2, false, "Out of time.You have only 2 close overtakes.")]
	public void TimerRunningOutEndsTheLevel(int passes, bool complete, string reason)
	{
		Play.Level(14);
		ClosePass.countClosePass = passes;
		Engine.Run(59f);
		Assert.False(GameController.isLevelComplete || GameController.isLevelFailed);
		Engine.Run(1.5f);
		Assert.Equal("0", Play.Label("Timer"));
		Assert.Equal(complete, GameController.isLevelComplete);
		Assert.Equal(!complete, GameController.isLevelFailed);
		Assert.Equal(reason, complete ? LevelComplete.reasonText : LevelFailed.reasonText);
	}

	[Theory] // job 21: level 22 needs 5 close passes at the finish line
	[InlineData(5, true, null)]
	[InlineData(4, false, "You have only 4 close overtakes.")]
	public void FinishLineChecksTheLevelsGoal(int passes, bool complete, string reason)
	{
		Play.Level(34);
		ClosePass.countClosePass = passes;
		Engine.Frame();
		Assert.Equal(passes.ToString(), Play.Label("AchievedTarget"));
		Finish();
		Assert.Equal(complete, GameController.isLevelComplete);
		Assert.Equal(!complete, GameController.isLevelFailed);
		Engine.Frame();
		if (complete) Assert.Equal(3000, PlayerController.thisLevelCash);
		else Assert.Equal(reason, LevelFailed.reasonText);
	}

	[Theory] // job 21, the mends: level 35 needs 100 km/h for 20 s (and 30 coins), level 37 for 30 s (and 5 close passes)
	[InlineData(47, 20)]
	[InlineData(49, 30)]
	public void SpeedLevelsNeedTheirSecondsAtAHundred(int scene, int seconds)
	{
		foreach (int held in new[] { seconds - 1, seconds })
		{
			Play.Level(scene);
			Host.HoldAccelerator();
			Coins(30);
			ClosePass.countClosePass = 5;
			while (Play.Label("SpeedSeconds") != held.ToString()) Engine.Frame();
			Assert.True(SpeedoMeter.speed_kmph >= 100f);
			Finish();
			Assert.Equal(held >= seconds, GameController.isLevelComplete);
			Assert.Equal(held < seconds, GameController.isLevelFailed);
		}
	}

	[Fact] // job 21, the mend: level 15 completes with 80 coins, not 79
	public void Level15NeedsAtLeastEightyCoins()
	{
		foreach (int coins in new[] { 79, 80 })
		{
			Play.Level(27);
			Coins(coins);
			Engine.Run(90.5f);
			Assert.Equal(coins >= 80, GameController.isLevelComplete);
			Assert.Equal(coins < 80, GameController.isLevelFailed);
		}
	}

	[Fact] // job 21: Time Attack pays 1000 and keeps the best time, which level 1 then counts down from
	public void TimeAttackKeepsTheBestTime()
	{
		foreach ((int record, int kept) in new[] { (30, 10), (5, 5) })
		{
			Play.Level(12, ("TimeAttackRecord", record));
			Until(50);
			Finish();
			Assert.Equal(1000, PlayerController.thisLevelCash);
			Assert.Equal("You completed in just 10 seconds.", LevelComplete.reasonText);
			Assert.Equal(kept, PlayerPrefs.GetInt("TimeAttackRecord"));
		}
		Play.Scene(13, ("TimeAttackRecord", 10));
		Assert.Equal("10", Play.Label("Timer"));
	}

	[Fact] // job 22: speedometer, progress bar, control hints and coins
	public void HudShowsSpeedProgressCoinsAndHidesTheHints()
	{
		Play.Scene(12, ("coin", 250));
		Assert.Equal("coins =250", Play.Label("Coins"));
		Assert.Equal("Tap to accelerate", Play.Label("TapToAccelerate"));
		Engine.Run(2.1f);
		Host.HoldAccelerator();
		Engine.Run(1f);
		Assert.NotNull(GameObject.Find("TapToBrake"));
		Engine.Run(1f);
		Assert.Null(GameObject.Find("TapToAccelerate"));
		Assert.Null(GameObject.Find("TapToBrake"));
		Assert.Null(GameObject.Find("TapToControl"));
		Assert.Equal(1, PlayerPrefs.GetInt("CountNotification"));

		Assert.True(SpeedoMeter.speed_kmph > 30f);
		Assert.Equal(SpeedoMeter.speed_kmph.ToString("0"), Play.Label("Speed"));
		Assert.Equal(Mathf.InverseLerp(0, 0.8f, SpeedoMeter.speed_kmph / 240), Fill("SpeedoMeterDial"), 3);
		Assert.Equal(Color.green, GameObject.Find("Speed").GetComponent<UILabel>().color);
		Engine.Run(12f);
		Assert.True(SpeedoMeter.speed_kmph >= 100f);
		Assert.Equal(Color.red, GameObject.Find("Speed").GetComponent<UILabel>().color);
		float progress = Fill("BikeBar");
		Assert.InRange(progress, 0.1f, 0.9f);
		Assert.Equal(-200f + 400f * progress, GameObject.Find("BikeShow").transform.position.x, 2);
	}

	[Fact] // job 22: after five runs the hints no longer show; a pause hides them without counting a run
	public void HintsStayHiddenAfterFiveRunsAndPauseHidesThem()
	{
		Play.Scene(14, ("CountNotification", 5));
		Assert.Null(GameObject.Find("TapToAccelerate"));
		Play.Level(14, ("CountNotification", 4));
		Assert.NotNull(GameObject.Find("TapToAccelerate"));
		Play.Click("PauseController.OnPauseClick");
		Assert.Null(GameObject.Find("TapToAccelerate"));
		Assert.Equal(4, PlayerPrefs.GetInt("CountNotification"));
	}
}
