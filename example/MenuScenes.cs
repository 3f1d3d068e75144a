/*
 * Builds the main menu, garage and character select scenes in code. Each builder creates named
 * objects with Make and Label, adds the game's scripts, and fills those scripts' fields with
 * objects made just before them. The scripts reach their objects only through these fields. Bike
 * and Riders are shared helpers: Riders serves both the main menu and the character screen, and
 * the character screen passes its three riders on to charecter_change.
 */
using UnityEngine;

public static partial class Host
{
	/// <summary>The picture WWWExample downloads; null gives it a blank placeholder on this machine.</summary>
	public static string pictureUrl;

	/// <summary>Scene 0: Play, Garage, Character, Spin, the exit and settings panels with the music and
	/// sound switches, the chosen bike and rider on turning models, the viewport camera and the picture.</summary>
	static void BuildMainMenu()
	{
		Make<Camera>("Main Camera", null, "MainCamera").gameObject.AddComponent<zoom_zoom>();
		Label("Play_button", null, "Play").gameObject.AddComponent<Play_button>();
		Label("garage_call", null, "Garage").gameObject.AddComponent<garage_call>();
		Label("character_call", null, "Character").gameObject.AddComponent<character_call>();
		Label("spin_load", null, "Spin").gameObject.AddComponent<spin_load>();
		Make<hit_char>("hit_char");
		Make<Animator>("Exit_fir").gameObject.AddComponent<Exit_fir>();
		Make<Exit_page>("Exit_page");
		// The settings object is kept because it parents setting_back, the music switch and that
		// switch's three check sprites.
		GameObject settings = Make<Animator>("setting_fir").gameObject;
		settings.AddComponent<setting_fir>();
		Make<setting_show>("setting_show");
		Make<setting_back>("setting_back", settings);
		bg_music_on_off switches = Make<bg_music_on_off>("bg_music_on_off", settings);
		switches.music_check = Make<UISprite>("music_check", settings).gameObject;
		switches.music_check_off = Make<UISprite>("music_check_off", settings).gameObject;
		switches.soundCheck = Make<UISprite>("soundCheck", settings).gameObject;
		AudioSource music = Make<AudioSource>("bg_music");
		music.clip = (AudioClip)Resources.Load("sound/menu_and_complete_fail", typeof(AudioClip));
		music.loop = true;
		music.gameObject.AddComponent<bg_music>();

		// The turning cylinder sits at z = 5, carries a BoxCollider and an ObjectRotator aimed at
		// itself, and parents the twelve comb_ objects stored in combination_bike_char's fields.
		combination_bike_char combos = Make<combination_bike_char>("Cylinder_rotate");
		GameObject c = combos.gameObject;
		c.transform.position = new Vector3(0f, 0f, 5f);
		c.AddComponent<BoxCollider>();
		c.AddComponent<ObjectRotator>().go = c;
		combos.comb_11 = Make("comb_11", c); combos.comb_12 = Make("comb_12", c); combos.comb_13 = Make("comb_13", c);
		combos.comb_21 = Make("comb_21", c); combos.comb_22 = Make("comb_22", c); combos.comb_23 = Make("comb_23", c);
		combos.comb_31 = Make("comb_31", c); combos.comb_32 = Make("comb_32", c); combos.comb_33 = Make("comb_33", c);
		combos.comb_41 = Make("comb_41", c); combos.comb_42 = Make("comb_42", c); combos.comb_43 = Make("comb_43", c);
		display_menu bikes = Make<display_menu>("display_menu");
		bikes.gameObject.AddComponent<auto_rotate>();
		bikes.bike_rickey = Bike("bike_rickey", bikes.gameObject);
		bikes.bike_dirt = Bike("bike_dirt", bikes.gameObject);
		bikes.bike_waves = Bike("bike_waves", bikes.gameObject);
		// Riders builds display_char with its three rider children, and B_C_rotation is added to
		// that same object.
		Riders().gameObject.AddComponent<B_C_rotation>();
		Make<UISprite>("bg_rotaion").gameObject.AddComponent<bg_rotaion>();

		GameObject frame = Make("viewport_frame");
		UIViewport view = Make<Camera>("Viewport Camera").gameObject.AddComponent<UIViewport>();
		// The corners (-1, 1, 5) and (1, -1, 5) frame a 2 by 2 square at the cylinder's depth.
		view.topLeft = Make("topLeft", frame).transform;
		view.topLeft.position = new Vector3(-1f, 1f, 5f);
		view.bottomRight = Make("bottomRight", frame).transform;
		view.bottomRight.position = new Vector3(1f, -1f, 5f);
		WWWExample picture = Make<MeshRenderer>("WWWExample").gameObject.AddComponent<WWWExample>();
		// A pictureUrl set before the build, such as by Program's picture= step, takes the place
		// of the file fallback.
		picture.url = pictureUrl ?? "file:///dev/null";
	}

	// A menu bike model with its two spinning wheels.
	static GameObject Bike(string name, GameObject parent)
	{
		GameObject bike = Make(name, parent);
		Make<bike_wheel_rotation>("front_wheel", bike);
		Make<bike_wheel_rotation>("back_wheel", bike);
		return bike;
	}

	// The three riders, one shown at a time by the saved "char_no".
	static display_char Riders()
	{
		display_char riders = Make<display_char>("display_char");
		riders.rickey_char = Make("rickey_char", riders.gameObject);
		riders.reed_char = Make("reed_char", riders.gameObject);
		riders.rockgen_char = Make("rockgen_char", riders.gameObject);
		return riders;
	}

	/// <summary>Scene 1: the four bikes with prices, buying with coins (confirm panel, insufficient-coins
	/// panel), the coin count, the exits with the lock blink, and the hint.</summary>
	static void BuildGarage()
	{
		Bike_changes bikes = Make<Bike_changes>("Bike_changes");
		bikes.bike_1 = Make("bike_1", bikes.gameObject);
		bikes.bike_2 = Make("bike_2", bikes.gameObject);
		bikes.bike_3 = Make("bike_3", bikes.gameObject);
		bikes.bike_4 = Make("bike_4", bikes.gameObject);
		// Only bikes 2 to 4 get price labels, at 2000, 3000 and 5000.
		bikes.bike_2_price = Label("bike_2_price", bikes.gameObject, "2000").gameObject;
		bikes.bike_3_price = Label("bike_3_price", bikes.gameObject, "3000").gameObject;
		bikes.bike_4_price = Label("bike_4_price", bikes.gameObject, "5000").gameObject;
		// Bike 1 starts as the only bike shown, and every price label starts hidden.
		foreach (GameObject hidden in new[] { bikes.bike_2, bikes.bike_3, bikes.bike_4, bikes.bike_2_price, bikes.bike_3_price, bikes.bike_4_price })
			hidden.SetActive(false);
		Bike_buy buy = Make<Bike_buy>("Bike_buy");
		buy.bike_2_price = bikes.bike_2_price;
		buy.bike_3_price = bikes.bike_3_price;
		buy.bike_4_price = bikes.bike_4_price;
		// The tap-to-buy labels are children of the price labels for bikes 2 and 3, so their
		// visibility follows those labels. Bike 4 has none.
		buy.taptobuy = Label("taptobuy", bikes.bike_2_price, "Tap to buy").gameObject;
		buy.taptobuy3 = Label("taptobuy3", bikes.bike_3_price, "Tap to buy").gameObject;
		buy.count_coin = Label("count_coin");
		Make<Animator>("buy_fir").gameObject.AddComponent<buy_fir>();
		Make<Animator>("setting_fir").gameObject.AddComponent<setting_fir>();
		Make<back_from_garage_to_main>("back_from_garage_to_main");
		bike_change_stop stop = Make<bike_change_stop>("bike_change_stop");
		// The blink scales from TweenScale's default of one up to 1.3 in x and y over 0.3 s. It
		// stays disabled until played.
		TweenScale blink = Make<UISprite>("lockBlinkImage").gameObject.AddComponent<TweenScale>();
		blink.to = new Vector3(1.3f, 1.3f, 1f);
		blink.duration = 0.3f;
		blink.enabled = false;
		// When the blink finishes, OnTweenFinish is sent to bike_change_stop by name. That method
		// must remain public on the script.
		blink.onFinished.Add(new EventDelegate(stop, "OnTweenFinish"));
		stop.lockBlinkImage = blink.gameObject;
		Make<choose_bikes_char>("choose_bikes_char").ChooseBike = Label("ChooseBike", null, "Choose your bike").gameObject;
	}

	/// <summary>Scene 2: the camera turning to the rider picked, the riders, the hint and Continue.</summary>
	static void BuildCharacterSelect()
	{
		// This camera gets no zoom_zoom, unlike the main menu's camera.
		Make<Camera>("Main Camera", null, "MainCamera");
		display_char riders = Riders();
		charecter_change change = Make<charecter_change>("charecter_change");
		// char_1 to char_3 receive the same objects as display_char's fields, in the order rickey,
		// reed, rockgen.
		change.char_1 = riders.rickey_char;
		change.char_2 = riders.reed_char;
		change.char_3 = riders.rockgen_char;
		Make<choose_riders>("choose_riders").ChooseRiders = Label("ChooseRiders", null, "Choose your rider").gameObject;
		Make<Animator>("char1_fir").gameObject.AddComponent<char1_fir>();
		Make<Lea_pa1_to_le_mode>("Lea_pa1_to_le_mode");
	}
}
