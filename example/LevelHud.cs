using System;
using System.Reflection;
using UnityEngine;

public static partial class Host
{
	/// <summary>The timer's seconds of levels 1-40 as the scenes hold them: the goal text's time where it gives
	/// one (4: 60, 10: 120, 16: 50), above the top cash tier on the speed levels (3, 9, 13), else time to
	/// ride the goal out. Level 1 counts down from the player's Time Attack record instead.</summary>
	static readonly int[] levelSeconds = { 0, 60, 60, 60, 60, 90, 60, 60, 60, 120,
		60, 90, 80, 60, 90, 50, 120, 60, 60, 60,
		90, 90, 90, 60, 90, 90, 90, 90, 60, 90,
		90, 90, 90, 90, 90, 120, 90, 120, 90, 120 };
	const int timeAttackSeconds = 60;

	/// <summary>Scenes 11-52, the HUD: the speedometer (the panels' root, where the level-failed panel
	/// hangs), the power-up buttons and the bars the player finds, the control hints, the coin readout;
	/// and, but in Endless, the timer and the goal bar of Time Attack (bike_bar) or level N (BikeBarN).
	/// The goal bar takes the world's FinishPoint and opponents, so the world is built first.</summary>
	static void BuildLevelHud(int index)
	{
		GameObject root = Make("SpeedoMeter");
		SpeedoMeter speedo = root.AddComponent<SpeedoMeter>();
		speedo.speedoMeterObj = Make<UISprite>("SpeedoMeterDial", root).gameObject;
		speedo.speedLabelObj = Label("Speed", root).gameObject;
		speedo.myColor = Color.white;
		Make<UISprite>("ShieldBar", root);
		Make<UISprite>("BoosterBar", root);
		Make<UISprite>("MagnetBar", root);

		PowerUpsController powerUps = Make<PowerUpsController>("PowerUps", root);
		powerUps.gameObject.AddComponent<TweenPosition>().enabled = false;
		powerUps.magnetLabel = Label("MagnetStock", powerUps.gameObject).gameObject;
		powerUps.boosterLabel = Label("BoosterStock", powerUps.gameObject).gameObject;
		powerUps.shieldLabel = Label("ShieldStock", powerUps.gameObject).gameObject;

		HideControlNotification hints = Make<HideControlNotification>("ControlHints", root);
		hints.tapToAccelerate = Label("TapToAccelerate", hints.gameObject, "Tap to accelerate").gameObject;
		hints.tapToBrake = Label("TapToBrake", hints.gameObject, "Tap to brake").gameObject;
		hints.tapToControl = Label("TapToControl", hints.gameObject, "Tilt or tap the sides to steer").gameObject;

		UILabel coins = Label("Coins", root);
		coins.gameObject.AddComponent<Coin>().counttext = coins;

		if (index == 11) return;
		GameObject timer = Make("Timer", root);
		timer.AddComponent<UILabel>();
		int level = index - 12;
		Component clock = AddScript(timer, level > 0 ? GameType("SecDisplayLevel" + level) ?? typeof(sec_display) : typeof(sec_display));
		Inspect(clock, "sec", () => level > 0 ? levelSeconds[level - 1] : timeAttackSeconds);
		Inspect(clock, "timer2Label", () => Label("SpeedSeconds", root).gameObject);

		GameObject bar = Make("BikeBar", root);
		bar.AddComponent<UISprite>();
		Component goal = AddScript(bar, level > 0 ? GameType("BikeBar" + level) : typeof(bike_bar));
		GameObject marker = Make<UISprite>("BikeShow", bar).gameObject;
		marker.transform.localPosition = new Vector3(-200f, 0f, 0f);
		Inspect(goal, "bikeBar", () => bar);
		Inspect(goal, "bike_show", () => marker);
		Inspect(goal, "finishPoint", () => GameObject.Find("FinishPoint"));
		Inspect(goal, "opponents", () => Array.ConvertAll(UnityEngine.Object.FindObjectsOfType<OpponentController>(), o => o.gameObject));
		Inspect(goal, "target", () => Label("Target", bar).gameObject);
		Inspect(goal, "achievedTarget", () => Label("AchievedTarget", bar).gameObject);
		Inspect(goal, "target2", () => Label("Target2", bar).gameObject);
		Inspect(goal, "achievedTarget2", () => Label("AchievedTarget2", bar).gameObject);
		Inspect(goal, "coinLabelOjb", () => Label("CollectedCoins", bar).gameObject);
		Inspect(goal, "_color", () => Color.yellow);
		// The letters of the word to collect: sprites V I M A P (levels 7, 39, 40), labels of RASH RACING (17).
		foreach (string letter in new[] { "v", "i", "m", "a", "p", "r", "s", "h", "r2", "a2", "c", "n", "g" })
			Inspect(goal, letter, () => level == 17 ? Label("Letter" + letter.ToUpper(), bar, letter.Substring(0, 1).ToUpper()).gameObject
				: Make<UISprite>("Letter" + letter.ToUpper(), bar).gameObject);
	}

	static Type GameType(string name)
	{
		return typeof(PlayerController).Assembly.GetType(name);
	}

	/// <summary>Adds the game's script of that type, as a scene holds it.</summary>
	static Component AddScript(GameObject go, Type type)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}

	/// <summary>Sets a script's Inspector field by name; the value is made only when the script has that field.</summary>
	static void Inspect(Component script, string field, Func<object> value)
	{
		FieldInfo f = script.GetType().GetField(field);
		if (f != null) f.SetValue(script, value());
	}
}
