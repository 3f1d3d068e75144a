using System.Collections.Generic;
using UnityEngine;

public static partial class Host
{
	/// <summary>The Resources paths the lane controllers load their traffic from.</summary>
	static readonly string[] trafficPaths = { "TrafficVehicle/car2/Beeta", "TrafficVehicle/car2/Beeta2",
		"TrafficVehicle/car2/Blue_Car", "TrafficVehicle/car2/Blue_Car2", "TrafficVehicle/car2/Car5_Old",
		"TrafficVehicle/car2/Car5_Old2", "TrafficVehicle/car2/Yellow_Car", "TrafficVehicle/car2/Yellow_Car2",
		"TrafficVehicle/trucks/Blue_Truck", "TrafficVehicle/trucks/Green_Truck", "TrafficVehicle/trucks/Orange_Truck",
		"TrafficVehicle/trucks/Red_Truck" };

	/// <summary>The lanes' x: binary fractions, so a car moved over to a lane's x lands on it exactly.</summary>
	static readonly float[] laneX = { -0.375f, -0.125f, 0.125f, 0.375f };
	const float roadLength = 20f;

	/// <summary>The level's prefab assets (bikes, roads, pickups, letters, the +1 s popup), made in the
	/// first level's load and kept across loads.</summary>
	static GameObject[] riders, roads;
	static GameObject coinPrefab, magnetPrefab, shieldPrefab, boosterPrefab, giftBoxPrefab, spinPrefab, fuelPrefab, addedTimerPrefab;
	static List<GameObject> vimap, rashRacing;

	/// <summary>The traffic: cars and trucks on the vehicle layer 8 (the cars' front ray), with a kinematic
	/// body (the trigger zones), indicators and four wheels.</summary>
	static void RegisterTraffic()
	{
		foreach (string path in trafficPaths)
		{
			bool truck = path.Contains("trucks");
			GameObject car = Make(path.Substring(path.LastIndexOf('/') + 1), null, "Vehicle");
			car.layer = 8;
			Box(car, truck ? new Vector3(0.16f, 0.16f, 0.6f) : new Vector3(0.14f, 0.1f, 0.4f), false);
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<VehicleConroller>();
			car.AddComponent<AutoContollTraffic>();
			Make("LeftIndicator", car);
			Make("RightIndicator", car);
			for (int w = 1; w <= 4; w++) Make("Wheel" + w, car, "Wheel");
			Engine.Prefab(car, path);
		}
	}

	/// <summary>Scenes 11-52, the world: the camera with its pedals, the countdown and goal popup, the
	/// GameController with the twelve bikes and two road sets, the four traffic lanes, the pickup spawners, the
	/// zones that activate, count and remove, and on finish levels the FinishPoint with the opponents.</summary>
	static void BuildLevel(int index)
	{
		if (riders == null) MakeLevelPrefabs();
		int level = index - 12;

		Camera cam = Make<Camera>("Main Camera", null, "MainCamera");
		cam.fieldOfView = 48f;
		cam.nearClipPlane = 0.2f;
		cam.transform.position = new Vector3(0f, 0.6f, 0f);
		cam.transform.rotation = Quaternion.Euler(25f, 0f, 0f);
		cam.gameObject.AddComponent<GUIText>();
		cam.gameObject.AddComponent<HUDFPS>();
		cam.gameObject.AddComponent<CameraController>();
		Pedal("Brake", cam.gameObject, new Vector3(5f, 3f, 0.2f)).AddComponent<AdjustBrakePostion>();
		Pedal("Accelerator", cam.gameObject, new Vector3(20f, 14f, 0.2f)).AddComponent<AdjustBrakePostion>();
		Pedal("Left", cam.gameObject, new Vector3(5f, 3f, 0.2f)).AddComponent<AdjustSpriteLeft>();
		Pedal("Right", cam.gameObject, new Vector3(5f, 3f, 0.2f)).AddComponent<AdjustSpriteRight>();

		// The start-up shake is the HUD camera's: ShakeCamera keeps rewriting its camera's angle after the shake,
		// which on the main camera would hold its intro turn forever.
		GameObject ui = Make("UI Root");
		Camera uiCam = Make<Camera>("UICamera", ui);
		uiCam.gameObject.AddComponent<ShakeCamera>().cam = uiCam;
		GameController game = Make<GameController>("GameController");
		game.spriteObj = Make<UISprite>("CountdownRing", ui).gameObject;
		game.labelObj = Label("Countdown", ui).gameObject;
		game.targetLabel = Label("TargetLabel", ui).gameObject;
		TweenScale pop = game.targetLabel.AddComponent<TweenScale>();
		pop.from = Vector3.zero;
		pop.duration = 0.5f;
		pop.onFinished.Add(new EventDelegate(game, "HideTagetPopUp"));
		pop.enabled = false;
		game.replay = Label("ReplayLabel", Make("ReplayButton", ui)).gameObject;
		game.players = riders;
		game.roadParent = roads;

		GameObject lanes = Make("Lanes");
		GameObject[] lane = new GameObject[4];
		GameObject[] point = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			lane[i] = Make("Lane" + (i + 1), lanes);
			lane[i].transform.localPosition = new Vector3(laneX[i], 0.05f, roadLength);
			point[i] = Make("GenerationPoint" + (i + 1), lanes);
			point[i].transform.localPosition = new Vector3(laneX[i], 0.16f, roadLength + 1f);
		}
		lane[0].AddComponent<Lane1TrafficController>().vehicleGenerationPoint = point[0];
		lane[1].AddComponent<Lane2TrafficController>().vehicleGenerationPoint = point[1];
		lane[2].AddComponent<Lane3TrafficController>().vehicleGenerationPoint = point[2];
		lane[3].AddComponent<Lane4TrafficController>().vehicleGenerationPoint = point[3];
		game.lanes = lanes;

		// The spawners sit at the far end of the road; the pickups' gate is a trigger over the cars' spawn point.
		GameObject collectables = Make("Collectables");
		InstantiateController pickups = Make<InstantiateController>("InstantiateController");
		pickups.transform.position = new Vector3(0f, 0f, roadLength + 1f);
		Box(pickups.gameObject, new Vector3(1.2f, 1f, 3f), true);
		pickups.lane1 = lane[0];
		pickups.lane2 = lane[1];
		pickups.lane3 = lane[2];
		pickups.lane4 = lane[3];
		pickups.collectables = collectables;
		pickups.coin = coinPrefab;
		pickups.magnet = magnetPrefab;
		pickups.shield = shieldPrefab;
		pickups.booster = boosterPrefab;
		pickups.giftBox = giftBoxPrefab;
		pickups.spinWheel = spinPrefab;
		pickups.boundary = new ShieldScreenBoundary { xMin = -400, xMax = 400 };
		bool smashing = level == 6 || level == 23 || level == 27 || level == 31 || level == 38;
		pickups.maxCoins = level < 0 ? 500 : level == 5 ? 130 : level == 15 ? 120 : 100;
		pickups.waitingTimeForCoins = 4;
		pickups.maxShield = smashing ? 6 : 2;
		pickups.waitTimeForShield = smashing ? 8f : 20f;
		pickups.maxBooster = 2;
		pickups.waitTimeForBooster = 25f;
		pickups.maxMagnet = 2;
		pickups.magnetGernerationInterval = 30f;
		pickups.maxGiftBox = 1;
		pickups.waitTimeForGiftBox = 35f;
		pickups.maxSpinWheels = 1;
		pickups.waitTimeForSpinWheel = 45f;
		if (level == 4)
		{
			InstantiateFuelBottle fuel = Make<InstantiateFuelBottle>("InstantiateFuelBottle");
			fuel.transform.position = new Vector3(0f, 0.05f, roadLength);
			fuel.fuelBottle = fuelPrefab;
			fuel.collectables = collectables;
			fuel.boundary = new FuelScreenBoundary { xMin = -400, xMax = 400 };
		}
		if (level == 17)
		{
			InstantiateRash letters = Make<InstantiateRash>("InstantiateRash");
			letters.transform.position = new Vector3(0f, 0.05f, roadLength);
			letters.collectables = collectables;
			letters.boundary = new FuelScreenBoundary { xMin = -400, xMax = 400 };
			letters.rash = new List<GameObject>(rashRacing);
		}
		if (level == 7 || level == 39 || level == 40)
		{
			InstantiateSolvorix letters = Make<InstantiateSolvorix>("InstantiateSolvorix");
			letters.transform.position = new Vector3(0f, 0.05f, roadLength);
			letters.collectables = collectables;
			letters.boundary = new FuelScreenBoundary { xMin = -400, xMax = 400 };
			letters.solvorix = new List<GameObject>(vimap);
		}

		// Around the rider: the close-pass box (it follows the bike), the zone that starts the cars' wheels
		// and the coins' magnet; ahead the zones that drop cars left behind; behind, the boundary.
		ClosePass pass = Make<ClosePass>("ClosePass");
		Box(pass.gameObject, new Vector3(0.5f, 0.4f, 0.3f), true);
		pass.addedTimer = addedTimerPrefab;
		Zone("Activator", 3.25f, 5.5f);
		Zone("DestroyCars", roadLength + 6f, 6f).AddComponent<DestroyCars>();
		Zone("DestroyVehicles", roadLength + 12f, 2f).AddComponent<DestroyVehicles>();
		Zone("Boundary", -12f, 2f).AddComponent<DestroyByBoundary>();

		if (level == 0 || level == 1 || level == 8 || level == 11 || level == 14 || level == 16 || level >= 18)
		{
			// The finish lies as far as a bike at its top speed rides in about four fifths of the level's time;
			// level 1 is the Time Attack track (its clock counts down from the Time Attack record).
			GameObject finish = Make("FinishPoint");
			finish.transform.position = new Vector3(0f, 0f, 3f * (level > 1 ? levelSeconds[level - 1] : timeAttackSeconds));
			Box(finish, new Vector3(3f, 1f, 0.2f), true);
			finish.AddComponent<MoveCollectables>();
			int rivals = level < 18 ? 0 : level == 30 || level == 31 ? 3 : level == 18 || (level >= 22 && level <= 25) || level == 39 ? 1 : 2;
			for (int i = 1; i <= rivals; i++) Opponent(i, ui);
		}

		BuildLevelHud(index);
		BuildLevelPanels(index);
	}

	/// <summary>Holds the accelerator pedal for the coming frames.</summary>
	public static void HoldAccelerator()
	{
		Hold("Accelerator");
	}

	/// <summary>A finger on that pedal where the camera shows it, which MultiTouchScript raycasts; no
	/// finger where the scene has no such pedal (hold=none, or outside a level).</summary>
	public static void Hold(string pedal)
	{
		GameObject go = GameObject.Find(pedal);
		Input.touches = go == null || Camera.main == null ? new Touch[0]
			: new[] { new Touch { position = Camera.main.WorldToScreenPoint(go.transform.position) } };
	}

	/// <summary>A box collider with its size (the center lifted to half its height).</summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(0f, size.y / 2f, 0f);
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A trigger zone across the road at z, with a kinematic body so that bodiless pickups and road
	/// pieces meet it too.</summary>
	static GameObject Zone(string name, float z, float depth)
	{
		GameObject zone = Make(name);
		zone.transform.position = new Vector3(0f, -0.5f, z);
		Box(zone, new Vector3(3f, 2f, depth), true);
		zone.AddComponent<Rigidbody>().isKinematic = true;
		return zone;
	}

	/// <summary>A touch pedal on the camera: a small sprite whose collider MultiTouchScript sizes.</summary>
	static GameObject Pedal(string name, GameObject cam, Vector3 size)
	{
		GameObject pedal = Make<SpriteRenderer>(name, cam).gameObject;
		pedal.transform.localScale = new Vector3(0.004f, 0.004f, 1f);
		pedal.AddComponent<BoxCollider>().size = size;
		return pedal;
	}

	/// <summary>A rival bike racing to the FinishPoint beside the rider, with its bar and marker in the HUD.</summary>
	static void Opponent(int n, GameObject ui)
	{
		GameObject bike = Make("Opponent" + n, null, "Opponent");
		bike.transform.position = new Vector3(n == 3 ? 0.45f : n == 1 ? 0.25f : -0.25f, 0f, 1.1014f);
		Box(bike, new Vector3(0.08f, 0.2f, 0.3f), false);
		bike.AddComponent<Rigidbody>();
		Make("FrontWheel", bike, "Wheel");
		Make("BackWheel", bike, "Wheel");
		OpponentController rival = bike.AddComponent<OpponentController>();
		rival.bikeBar = Make<UISprite>("OpponentBar" + n, ui).gameObject;
		rival.bikeShow = Make<UISprite>("OpponentShow" + n, rival.bikeBar).gameObject;
		rival.bikeShow.transform.localPosition = new Vector3(-200f, 0f, 0f);
	}

	static void MakeLevelPrefabs()
	{
		riders = new GameObject[12];
		for (int i = 0; i < 12; i++) riders[i] = Rider(i / 3 + 1, i % 3 + 1);
		roads = new[] { Road("CityRoad"), Road("HighwayRoad") };
		coinPrefab = Pickup("Coin", "Coin");
		coinPrefab.AddComponent<AudioSource>().playOnAwake = false;
		coinPrefab.AddComponent<MoveCoins>();
		magnetPrefab = Collectable("Magnet", "Magnet");
		shieldPrefab = Collectable("Shield", "Shield");
		boosterPrefab = Collectable("Booster", "Booster");
		giftBoxPrefab = Collectable("GiftBox", "CoinBox");
		spinPrefab = Collectable("SpinToken", "SpinWheel");
		fuelPrefab = Collectable("Fuel", "Fuel");
		vimap = new List<GameObject>();
		foreach (string letter in new[] { "V", "I", "M", "A", "P" })
			vimap.Add(Collectable(letter, "solvorix", false).AddComponent<CollectSolvorix>().gameObject);
		rashRacing = new List<GameObject>();
		foreach (string letter in new[] { "R", "A", "S", "H", "R2", "A2", "C", "I", "N", "G" })
			rashRacing.Add(Collectable(letter, "Rash", false).AddComponent<CollectRash>().gameObject);
		foreach (GameObject p in new[] { coinPrefab, magnetPrefab, shieldPrefab, boosterPrefab, giftBoxPrefab, spinPrefab, fuelPrefab })
			Engine.Prefab(p);
		foreach (GameObject p in vimap) Engine.Prefab(p);
		foreach (GameObject p in rashRacing) Engine.Prefab(p);

		UILabel added = Label("AddedTimer", null, "+1");
		added.gameObject.AddComponent<DestroyAddedTime>();
		TweenPosition rise = added.gameObject.AddComponent<TweenPosition>();
		rise.to = new Vector3(0f, 60f, 0f);
		rise.onFinished.Add(new EventDelegate(added.GetComponent<DestroyAddedTime>(), "DestroyAddedTimeObject"));
		addedTimerPrefab = Engine.Prefab(added.gameObject);
	}

	/// <summary>Bike 1-4 (top speed 0.6 to 0.75 units a frame: 144-180 km/h) with rider 1-3: the body with
	/// its shield and booster layers, particles, sparks, two wheels and the rider's ragdoll, and the controls.</summary>
	static GameObject Rider(int bike, int rider)
	{
		GameObject p = Make("Bike" + bike + "Rider" + rider, null, "Player");
		p.transform.position = new Vector3(0f, 0f, 1.1014f);
		Box(p, new Vector3(0.08f, 0.2f, 0.3f), false);
		p.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		p.AddComponent<Animator>();
		Make<MeshRenderer>("Capsule", p).gameObject.AddComponent<ChangeTilingOffset>();
		Make<MeshRenderer>("BoosterLayer", p).gameObject.AddComponent<ChangeTilingOffset>();
		Make<ParticleSystem>("PowerUpsParticle", p);
		Make<ParticleSystem>("CoinParticle", p);
		Make<ParticleSystem>("spark", p).gameObject.SetActive(false);
		Make<ParticleSystem>("spark (1)", p).gameObject.SetActive(false);
		Make("FrontWheel", p, "Wheel").transform.localPosition = new Vector3(0f, 0.03f, 0.1f);
		Make("BackWheel", p, "Wheel").transform.localPosition = new Vector3(0f, 0.03f, -0.1f);
		GameObject character = Make("Rider" + rider, p);
		foreach (string part in new[] { "Hips", "Head" })
		{
			GameObject bone = Make(part, character);
			bone.transform.localPosition = new Vector3(0f, part == "Head" ? 0.22f : 0.12f, 0f);
			bone.AddComponent<Rigidbody>();
			bone.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
		}
		PlayerController controller = p.AddComponent<PlayerController>();
		controller.character = character;
		controller.max_player_speed = 0.55f + 0.05f * bike;
		controller.playerBoundary = new PlayerScreenBoundary { xMin = -0.45f, xMax = 0.45f };
		p.AddComponent<MultiTouchScript>();
		p.AddComponent<TouchScript>();
		p.AddComponent<AccelerometerInput>();
		return Engine.Prefab(p);
	}

	/// <summary>A road set (tag RoadParent) carried toward the rider: six segments, the first two laid out,
	/// each with its grass (tag Road, the collider the boundary measures) and the scrolling road textures.</summary>
	static GameObject Road(string name)
	{
		GameObject road = Make(name, null, "RoadParent");
		road.AddComponent<MoveCollectables>();
		RoadGeneration generation = road.AddComponent<RoadGeneration>();
		for (int i = 0; i < 6; i++)
		{
			GameObject segment = Make("Segment" + (i + 1), road);
			segment.transform.localPosition = new Vector3(0f, 0f, i < 2 ? i * roadLength : 0f);
			GameObject grass = Make("grass", segment, "Road");
			grass.transform.localPosition = new Vector3(0f, -0.05f, 0f);
			grass.AddComponent<BoxCollider>().size = new Vector3(3f, 0.02f, roadLength + 0.07f);
			grass.AddComponent<MeshRenderer>();
			grass.AddComponent<road_side_offset>();
			Make<MeshRenderer>("road", segment).gameObject.AddComponent<road_offset>();
			Make<MeshRenderer>("footpath", segment).gameObject.AddComponent<road_offset_down>();
			Make<MeshRenderer>("kerb", segment).gameObject.AddComponent<road_cart_red>();
			if (i == 0) generation.road1Grass = grass;
			if (i == 1) generation.road2Grass = grass;
		}
		return Engine.Prefab(road);
	}

	/// <summary>A pickup: a small trigger on the pickup layer 10 (the boundary removes it).</summary>
	static GameObject Pickup(string name, string tag)
	{
		GameObject pickup = Make(name, null, tag);
		pickup.layer = 10;
		pickup.transform.position = new Vector3(0f, 0.05f, 0f);
		Box(pickup, new Vector3(0.08f, 0.08f, 0.08f), true);
		pickup.AddComponent<MeshRenderer>();
		return pickup;
	}

	/// <summary>A pickup carried with the road, with the bobbing cone over it; letters are not on the pickup layer.</summary>
	static GameObject Collectable(string name, string tag, bool layer = true)
	{
		GameObject pickup = Pickup(name, tag);
		if (!layer) pickup.layer = 0;
		Make<MeshRenderer>("cone", pickup);
		pickup.AddComponent<MoveCollectables>();
		return pickup;
	}
}
