/*
 * Exercises the level scenes from the countdown onward: bike spawning, pedal, tilt and key
 * controls, traffic lanes, road scrolling, pickups, close passes, crashes, the opponent and the
 * level camera. Each test opens a scene with PlayerPrefs pairs through Play.Scene or Play.Level,
 * then advances the game with Engine.Run (seconds) or Engine.Frame and reads the static flags of
 * the game's controllers. Press, Car and Drop prepare input and objects so that the next frames
 * react to them. Loops of 35 * n frames cover n seconds, which matches the 35.00 FPS reading the
 * last test expects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 12-16, 18-20, 7's and 22's level parts: the level's world from the countdown on.</summary>
public class LevelTests
{
	/// <summary>A finger on a pedal where the camera shows it (MultiTouchScript raycasts it).</summary>
	static void Press(string pedal)
	{
		// The pedal's world position is turned into screen pixels so that a touch there hits the
		// pedal's collider.
		Vector3 spot = Camera.main.WorldToScreenPoint(GameObject.Find(pedal).transform.position);
		// This replaces the whole touch list with one touch, so pressing one pedal lifts the
		// finger from the other, which is why the accelerator flag drops after Brake is pressed.
		Input.touches = new[] { new Touch { position = spot } };
	}

	/// <summary>One of the scene's traffic cars, put in a lane at x, z (as the lane controllers spawn them).</summary>
	static VehicleConroller Car(string name, int lane, float x, float z)
	{
		GameObject prefab = (GameObject)Resources.Load("TrafficVehicle/car2/" + name, typeof(GameObject));
		GameObject car = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity);
		// Parenting under LaneN makes the car count toward that lane's children, which the traffic
		// tests read through childCount and transform.parent.name.
		car.transform.parent = GameObject.Find("Lane" + lane).transform;
		return car.GetComponent<VehicleConroller>();
	}

	/// <summary>A pickup the scene's spawner holds, dropped where the bike is.</summary>
	static void Drop(GameObject pickup)
	{
		// The pickup is placed at the bike's own position so that it already overlaps the bike
		// when the next frame runs.
		Object.Instantiate(pickup, Play.Player().transform.position, Quaternion.identity);
	}

	[Fact] // jobs 12 and 7
	public void LevelStartsWithTheChosenBikeCountdownGoalAndMusic()
	{
		// A player_index of 11 gives (4 - 1) * 3 + 2, so bike 4 with rider 2, the same numbering
		// the menu tests check.
		Play.Scene(13, ("player_index", 11), ("music_on", 1));
		Assert.Equal("Bike4Rider2(Clone)", Play.Player().name);
		Assert.Equal("3", Play.Label("Countdown"));
		Assert.Null(GameObject.Find("Lanes"));
		// The countdown shows 3 at the start, 2 after 0.6 s and Go... after 1.55 s, and play
		// starts by about 2.05 s, when the lanes appear and the countdown object is gone.
		Engine.Run(0.6f);
		Assert.Equal("2", Play.Label("Countdown"));
		Engine.Run(0.95f);
		Assert.Equal("Go...", Play.Label("Countdown"));
		Assert.False(GameController.isStartNow);
		Engine.Run(0.5f);
		Assert.True(GameController.isStartNow);
		Assert.NotNull(GameObject.Find("Lanes"));
		Assert.Null(GameObject.Find("Countdown"));
		Assert.Equal("Break Your Own Record 0", Play.Label("TargetLabel"));
		Assert.Equal("sound/play_area", GameController.audiosource.clip.name);
		Assert.True(GameController.audiosource.isPlaying);
		// A music_on of 2 means music off, as the menu's music switch stores it; one frame lets
		// the level's audio source pick up the change.
		PlayerPrefs.SetInt("music_on", 2);
		Engine.Frame();
		Assert.False(GameController.audiosource.enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact] // job 7: no choice stored rides bike 1 with rider 1
	public void UnsetPlayerIndexSpawnsTheFirstBike()
	{
		Play.Scene(13);
		Assert.Equal("Bike1Rider1(Clone)", Play.Player().name);
		// With nothing stored, player_index is written as 1, which is (1 - 1) * 3 + 1.
		Assert.Equal(1, PlayerPrefs.GetInt("player_index"));
	}

	[Fact] // job 12: the Endless mend
	public void EndlessShowsABlankGoalAndKeepsItsWay()
	{
		Play.Level(11, ("way", 2));
		Assert.True(GameController.isEndlessMode && !GameController.isTimeTrial);
		Assert.Equal(" ", Play.Label("TargetLabel"));
		Assert.True(GameController.isTwoWay);
	}

	[Fact] // job 13
	public void PedalsSpeedUpAndSlowTheBikeAndTiltSteersIt()
	{
		Play.Level(14);
		Press("Accelerator");
		Engine.Run(3f);
		// The speed is recorded after three seconds on the accelerator so that braking can be
		// shown to lower it.
		float fast = PlayerController.player_speed;
		Assert.True(PlayerController.isAcceleratorPressed && fast > 0.15f);
		Press("Brake");
		Engine.Run(1f);
		Assert.True(PlayerController.isBrakePressed && !PlayerController.isAcceleratorPressed);
		Assert.True(PlayerController.player_speed < fast);
		Assert.Contains("SitToBrake", Play.Player().GetComponent<Animator>().triggers);
		Press("Accelerator");
		// A tilt of +0.2 on x steers toward positive x while the accelerator is still held.
		Input.acceleration = new Vector3(0.2f, 0f, 0f);
		Engine.Run(0.5f);
		Assert.True(Play.Player().transform.position.x > 0.1f);
		Assert.Contains("SitToRight", Play.Player().GetComponent<Animator>().triggers);
	}

	[Fact] // job 13: arrow keys without a tilt sensor
	public void ArrowKeysRideAndSteer()
	{
		Play.Level(14);
		// With no tilt sensor reported, the horizontal axis and the arrow keys take over steering
		// and the accelerator.
		SystemInfo.supportsAccelerometer = false;
		Input.SetKey(KeyCode.UpArrow, true);
		Input.SetKey(KeyCode.LeftArrow, true);
		Input.SetAxis("Horizontal", -1f);
		Engine.Run(1f);
		// The axis is reset after the run so that later frames no longer steer.
		Input.SetAxis("Horizontal", 0f);
		Assert.True(PlayerController.isAcceleratorPressed && PlayerController.player_speed > 0.05f);
		Assert.True(Play.Player().transform.position.x < -0.2f);
		Input.SetKey(KeyCode.UpArrow, false);
		Engine.Frame();
		Assert.False(PlayerController.isAcceleratorPressed);
	}

	[Fact] // job 13: leaning against the road's edge holds the bike there and strikes sparks on that side
	public void TheRoadEdgeHoldsTheBikeWithSparks()
	{
		Play.Level(14);
		Host.HoldAccelerator();
		// A tilt of -0.3 held for two seconds drives the bike into the left edge, where it is held
		// at exactly x -0.45 and only the left spark object is active.
		Input.acceleration = new Vector3(-0.3f, 0f, 0f);
		Engine.Run(2f);
		Assert.Equal(-0.45f, Play.Player().transform.position.x);
		Assert.True(Play.Player().transform.FindChild("spark").gameObject.activeSelf);
		Assert.False(Play.Player().transform.FindChild("spark (1)").gameObject.activeSelf);
	}

	[Fact] // job 14
	public void TrafficFillsEveryLaneMovesAndIsRemovedBehind()
	{
		Play.Level(14);
		Host.HoldAccelerator();
		bool[] filled = new bool[4];
		// 420 frames are 12 seconds, and the OR keeps a lane marked once it has held any car in
		// any frame.
		for (int f = 0; f < 35 * 12; f++)
		{
			Engine.Frame();
			for (int i = 0; i < 4; i++) filled[i] |= GameObject.Find("Lane" + (i + 1)).transform.childCount > 0;
		}
		Assert.All(filled, Assert.True);
		VehicleConroller[] cars = Object.FindObjectsOfType<VehicleConroller>();
		// Every car stays at or below speed 0.27, and none is kept behind z -13.
		Assert.All(cars, c => Assert.True(c.vehicle_speed <= 0.27f && c.transform.position.z > -13f));
		VehicleConroller last = cars.OrderBy(c => c.transform.position.z).First();
		float z = last.transform.position.z;
		Engine.Frame();
		// Unity's bool test on a destroyed object is false, so this passes whether the rearmost
		// car was removed or moved further back.
		Assert.True(!last || last.transform.position.z < z);
		// A car placed behind the bike at z -10.7 has to be removed within 0.2 s.
		VehicleConroller behind = Car("Beeta", 1, -0.375f, -10.7f);
		Engine.Run(0.2f);
		Assert.False(behind);
	}

	[Theory] // job 14: the mends, a car blocked in lane 1 moves over to lane 2, in lane 3 to lane 4
	[InlineData(1)]
	[InlineData(3)]
	public void ABlockedCarChangesLane(int lane)
	{
		Play.Level(14);
		float x = GameObject.Find("Lane" + lane).transform.position.x;
		VehicleConroller slow = Car("Beeta", lane, x, 8f);
		GameObject.Find("Lane1").GetComponent<Lane1TrafficController>().vehicles[2].GetComponent<AutoContollTraffic>().indexNo = 2; // as the lane spawns it
		// The blocked car starts 0.8 units behind the slow one in the same lane.
		VehicleConroller blocked = Car("Blue_Car", lane, x, 7.2f);
		Engine.Frame();
		// The slow car's speed is set only after a frame, so the controller's own first update
		// does not overwrite it.
		slow.vehicle_speed = 0.1f;
		Engine.Run(1.5f);
		Assert.True(blocked.vehicle_speed < 0.1f);
		// The blocked car slows and moves one lane up (1 to 2, 3 to 4) onto that lane's x, while
		// the slow car stays where it is.
		Assert.Equal("Lane" + (lane + 1), blocked.transform.parent.name);
		Assert.Equal(GameObject.Find("Lane" + (lane + 1)).transform.position.x, blocked.transform.position.x);
		Assert.Equal("Lane" + lane, slow.transform.parent.name);
	}

	[Fact] // job 14: below 40 km/h two cars a lane, above three
	public void LanesTakeMoreCarsAtSpeed()
	{
		Play.Level(14);
		Assert.Equal(2, GameController.maxAllowedVehiclesInLane);
		Host.HoldAccelerator();
		Engine.Run(3f);
		// The lane limit rises from 2 to 3 cars above 40 km/h and falls back to 2 after braking
		// below it.
		Assert.True(SpeedoMeter.speed_kmph > 40f);
		Assert.Equal(3, GameController.maxAllowedVehiclesInLane);
		Press("Brake");
		Engine.Run(3f);
		Assert.True(SpeedoMeter.speed_kmph < 40f);
		Assert.Equal(2, GameController.maxAllowedVehiclesInLane);
	}

	[Fact] // job 14: the lane gate over the spawn point
	public void ACarAtTheSpawnPointHoldsItsLane()
	{
		Play.Level(14);
		// A car at z 21 in lane 2 sits over the spawn point and stops only that lane from
		// spawning; moving it to z 15 frees the lane again.
		VehicleConroller car = Car("Beeta", 2, -0.125f, 21f);
		Engine.Run(0.1f);
		Assert.False(Lane2TrafficController.isInstantiateVehicle);
		Assert.True(Lane1TrafficController.isInstantiateVehicle && Lane3TrafficController.isInstantiateVehicle);
		car.transform.position = new Vector3(-0.125f, 0f, 15f);
		Engine.Frame();
		Assert.True(Lane2TrafficController.isInstantiateVehicle);
	}

	[Theory] // job 14: two-way Endless (right-hand side) sends oncoming cars down lanes 1 and 2 unasked
	[InlineData(2, true)]
	[InlineData(1, false)]
	public void TwoWayEndlessBringsOncomingTraffic(int way, bool oncoming)
	{
		// A way of 2 with side 2 sends oncoming cars down lane 1 within four seconds, and every
		// car there is rotated; a way of 1 leaves lane 1 empty.
		Play.Level(11, ("way", way), ("side", 2));
		Engine.Run(4f);
		VehicleConroller[] cars = GameObject.Find("Lane1").GetComponentsInChildren<VehicleConroller>();
		Assert.Equal(oncoming, cars.Length > 0);
		Assert.All(cars, c => Assert.True(c.isRotated));
	}

	[Theory] // job 14, the mends: an oncoming car waits its spawnWait before the lane sends the next
	[InlineData(2, 1)]
	[InlineData(1, 3)]
	public void OncomingCarsComeSecondsApart(int side, int firstLane)
	{
		// Side 2 checks lanes 1 and 2, side 1 checks lanes 3 and 4, over 875 frames, which is 25
		// seconds.
		Play.Level(11, ("way", 2), ("side", side));
		HashSet<Transform> seen = new HashSet<Transform>();
		float[] last = new float[2];
		int[] count = new int[2];
		for (int f = 0; f < 35 * 25; f++)
		{
			Engine.Frame();
			for (int i = 0; i < 2; i++)
				foreach (Transform car in GameObject.Find("Lane" + (firstLane + i)).transform)
					if (seen.Add(car))
					{
						// The post-increment skips the first car in each lane; each later car must
						// arrive at least 3 seconds after the one before it.
						if (count[i]++ > 0) Assert.True(Time.time - last[i] >= 3f, "Lane" + (firstLane + i) + " at " + Time.time);
						last[i] = Time.time;
					}
		}
		// At least two cars per lane make sure the gap check actually ran.
		Assert.All(count, c => Assert.True(c >= 2));
	}

	[Fact] // job 15
	public void RoadTexturesScrollAndPassedSegmentsComeBackAhead()
	{
		Play.Level(14);
		Host.HoldAccelerator();
		Engine.Run(12f);
		Transform road = GameObject.FindWithTag("RoadParent").transform;
		Material surface = road.GetChild(1).FindChild("road").GetComponent<Renderer>().material;
		// The texture offset follows -Time.time * 0.5 with 0.05 of slack; at Time.time 13 the
		// allowed range is -6.5 to -6.45.
		Assert.InRange(surface.mainTextureOffset.y, -Time.time * 0.5f, -Time.time * 0.5f + 0.05f);
		// After 12 seconds only two road segments are active, at local z 20 and 40, because passed
		// segments are moved back ahead.
		Transform[] laid = road.Cast<Transform>().Where(s => s.gameObject.activeSelf).ToArray();
		Assert.Equal(2, laid.Length);
		Assert.Equal(new[] { 20f, 40f }, laid.Select(s => s.localPosition.z).OrderBy(z => z));
	}

	[Fact] // job 16
	public void PickupsAddCoinsFuelGiftsSpinsAndPowerUpStock()
	{
		// Starting with one shield means collecting the shield pickup leaves two in stock.
		Play.Level(16, ("shield", 1));
		Host.HoldAccelerator();
		InstantiateController spawner = Object.FindObjectsOfType<InstantiateController>()[0];
		foreach (GameObject pickup in new[] { spawner.coin, spawner.shield, spawner.booster, spawner.magnet, spawner.giftBox, spawner.spinWheel })
			Drop(pickup);
		Drop(Object.FindObjectsOfType<InstantiateFuelBottle>()[0].fuelBottle);
		// A single frame is enough for the bike to collect all seven dropped pickups.
		Engine.Frame();
		Assert.Equal(1, PlayerController.thisLevelCoins);
		Assert.Equal(1, InstantiateFuelBottle.collectedFuels);
		Assert.Equal(2, PlayerPrefs.GetInt("shield"));
		Assert.Equal(1, PlayerPrefs.GetInt("booster"));
		Assert.Equal(1, PlayerPrefs.GetInt("magnet"));
		Assert.Equal(1, PlayerPrefs.GetInt("spinwheel"));
		Assert.True(PlayerController.isGotGiftBox);
		// After 15 more seconds the spawners have put a new coin and a new fuel bottle under
		// Collectables.
		Engine.Run(15f);
		string[] spawned = GameObject.Find("Collectables").transform.Cast<Transform>().Select(t => t.name).ToArray();
		Assert.Contains("Coin(Clone)", spawned);
		Assert.Contains("Fuel(Clone)", spawned);
	}

	[Fact] // job 16: letters of RASH RACING, the second R as R2
	public void LettersSpellTheWord()
	{
		Play.Level(29);
		InstantiateRash letters = Object.FindObjectsOfType<InstantiateRash>()[0];
		// rash[0] is R and rash[4] is the fifth letter, the second R; dropping rash[0] again adds
		// nothing, so the label reads R followed by R2.
		Drop(letters.rash[0]);
		Engine.Frame();
		Drop(letters.rash[0]);
		Drop(letters.rash[4]);
		Engine.Frame();
		Assert.Equal("RR2", BikeBar17.achievedTargetLabel);
	}

	[Fact] // job 16: the magnet pulls in a coin that would pass beside the bike
	public void MagnetPullsCoinsIn()
	{
		Play.Level(14, ("magnet", 1));
		Host.HoldAccelerator();
		GameObject coin = Object.FindObjectsOfType<InstantiateController>()[0].coin;
		// The coin is placed at x 0.3, beside the bike's path, so without a magnet it passes by
		// uncollected.
		Object.Instantiate(coin, new Vector3(0.3f, 0.05f, 2.5f), Quaternion.identity);
		Engine.Run(3f);
		Assert.Equal(0, PlayerController.thisLevelCoins);
		Play.Click("PowerUps.OnMagnetClick");
		Assert.True(PlayerController.isGotMagnet);
		Object.Instantiate(coin, new Vector3(0.3f, 0.05f, 2.5f), Quaternion.identity);
		Engine.Run(1f);
		Assert.Equal(1, PlayerController.thisLevelCoins);
	}

	[Theory] // job 18: level 8 gives a second for a close pass, level 2 does not
	[InlineData(20, 1)]
	[InlineData(14, 0)]
	public void ClosePassCountsAndAddsASecondOnBonusLevels(int scene, int bonus)
	{
		Play.Level(scene);
		Host.HoldAccelerator();
		Engine.Run(7f);
		// Above 70 km/h a car placed 1.4 ahead in lane 3 counts as a close pass.
		Assert.True(SpeedoMeter.speed_kmph > 70f);
		int seconds = sec_display.secLeft;
		while (sec_display.secLeft == seconds) Engine.Frame();
		seconds = sec_display.secLeft;
		int passes = ClosePass.countClosePass;
		Car("Yellow_Car", 3, 0.125f, 1.4f);
		Engine.Run(0.9f);
		Assert.Equal(passes + 1, ClosePass.countClosePass);
		Assert.Equal(seconds + bonus, sec_display.secLeft);
		// The "+1" label appears on both levels and is gone within 1.2 s, even where no second is
		// added.
		Assert.Equal("+1", Play.Label("AddedTimer(Clone)"));
		Engine.Run(1.2f);
		Assert.Null(GameObject.Find("AddedTimer(Clone)"));
	}

	[Fact] // job 19
	public void HittingACarFailsTheLevel()
	{
		Play.Level(14);
		Host.HoldAccelerator();
		Engine.Run(2f);
		// The car is put straight in the bike's path at x 0, z 1.35, so the crash happens within
		// 0.1 s.
		VehicleConroller car = Car("Beeta", 2, 0f, 1.35f);
		Engine.Run(0.1f);
		Assert.True(GameController.isLevelFailed && PlayerController.isDestroyPlayer);
		Assert.True(car.isThisDestroyPlayer);
		// On the crash the rider is detached from the bike, and the failure panel with its reason
		// shows two seconds later.
		Assert.Null(Play.Player().GetComponent<PlayerController>().character.transform.parent);
		Engine.Run(2f);
		LevelFailed panel = Object.FindObjectsOfType<LevelFailed>()[0];
		Assert.Equal("You died. Complete the race", panel.transform.FindChild("Reason").GetComponent<UILabel>().text);
	}

	[Fact] // job 19: with a shield the bike smashes cars, which level 6 counts
	public void AShieldSmashesCars()
	{
		Play.Level(18, ("shield", 1));
		Host.HoldAccelerator();
		Engine.Run(2f);
		Play.Click("PowerUps.OnShieldClick");
		Assert.True(PlayerController.isGotShield);
		VehicleConroller car = Car("Beeta", 2, 0f, 1.35f);
		Engine.Run(0.1f);
		Assert.False(GameController.isLevelFailed);
		Assert.True(car.isBlastNow);
		Assert.Equal(1, PlayerController.countSmashedVehicles);
		// Scene 18 is level 6, whose bar keeps its own count of smashed cars next to the player's;
		// the smashed car is removed within 1.5 s.
		Assert.Equal(1, BikeBar6.smashedVehicles);
		Engine.Run(1.5f);
		Assert.False(car);
	}

	[Fact] // job 20
	public void AnOpponentRacesToTheFinish()
	{
		Play.Level(30);
		OpponentController rival = GameObject.FindWithTag("Opponent").GetComponent<OpponentController>();
		UISprite bar = rival.bikeBar.GetComponent<UISprite>();
		Engine.Run(20f);
		// Without any input the rival is more than 20 units ahead after 20 seconds, and its
		// progress bar is only partly filled.
		Assert.True(rival.transform.position.z > Play.Player().transform.position.z + 20f);
		Assert.InRange(bar.fillAmount, 0.1f, 0.9f);
		// The loop allows up to 40 seconds for the rival to reach the finish; its arrival does not
		// fail the level, and two seconds later it is parented under FinishPoint.
		for (int f = 0; f < 35 * 40 && !rival.isOnFinishPoint; f++) Engine.Frame();
		Assert.True(rival.isOnFinishPoint);
		Assert.False(GameController.isLevelFailed);
		Engine.Run(2f);
		Assert.Equal("FinishPoint", rival.transform.parent.name);
	}

	[Fact] // job 22: the camera's view toggle, the start-up shake and the FPS readout
	public void CameraTogglesItsViewShakesAndReadsFps()
	{
		// Play.Scene is used so that the start-up shake of the UI camera can be seen on the first
		// frame; it settles within 0.5 s.
		Play.Scene(14);
		Transform ui = GameObject.Find("UICamera").transform;
		Engine.Frame();
		Assert.True(ui.localRotation != Quaternion.identity);
		Engine.Run(0.5f);
		Assert.True(ui.localRotation == Quaternion.identity);
		GameObject cam = GameObject.Find("Main Camera");
		Assert.False(cam.GetComponent<HUDFPS>().enabled || cam.GetComponent<GUIText>().enabled);
		// The view toggle is checked only after the camera is set, which has happened by six
		// seconds.
		Engine.Run(6f);
		Assert.True(CameraController.isCameraSet);
		// The first click switches to a 60 degree view with the camera at height 0.44 and a 31.3
		// degree tilt; the second click restores 48 degrees and the origin at height 0.6.
		Play.Click("Main Camera.CameraButtonClick");
		Assert.Equal(60f, Camera.main.fieldOfView);
		Assert.Equal(0.6f, Play.Player().transform.position.z);
		Assert.Equal(0.44f, cam.transform.position.y);
		Assert.True(cam.transform.rotation == Quaternion.Euler(31.3f, 0f, 0f));
		Play.Click("Main Camera.CameraButtonClick");
		Assert.Equal(48f, Camera.main.fieldOfView);
		Assert.True(cam.transform.position == new Vector3(0f, 0.6f, 0f));
		cam.GetComponent<HUDFPS>().enabled = true;
		Engine.Run(0.6f);
		// With the readout enabled, 0.6 s is enough for it to show the engine's 35 frames per
		// second.
		Assert.Equal("35.00 FPS", cam.GetComponent<GUIText>().text);
	}
}
