using UnityEngine;

public static partial class Host
{
	/// <summary>Scene 3: Leagues, Endless, Time Attack and Back.</summary>
	static void BuildModePage()
	{
		Make<leagues_on_click>("leagues_on_click").myColor = Color.white;
		Make<endless_his_page>("endless_his_page").myColor = Color.white;
		Make<time_attack>("time_attack");
		Make<back_to_main>("back_to_main");
	}

	/// <summary>Scene 4: the four league buttons with their prices and locks, the cash and the scroll bar.</summary>
	static void BuildLeaguesPage()
	{
		LeagueButton("Carrer", 0).gameObject.AddComponent<leagues_to_le_1>();
		GameObject rc = LeagueButton("Regional_champ", 15000).gameObject;
		rc.AddComponent<leagues_to_level_2>();
		LockedLook(rc).AddComponent<lock_unlock_RC>();
		GameObject sc = LeagueButton("Super_Cross", 25000).gameObject;
		sc.AddComponent<leagues_to_level_3>();
		LockedLook(sc).AddComponent<lock_unlock_SC>();
		GameObject sf = LeagueButton("Super_Final", 50000).gameObject;
		sf.AddComponent<leagues_to_level_4>();
		LockedLook(sf).AddComponent<lock_unlock_SF>();
		Make<UIScrollBar>("scroll_change").gameObject.AddComponent<scroll_change>();
		UILabel cash = Label("Total_cash");
		cash.gameObject.AddComponent<Total_cash>().total_cash = cash;
	}

	static lock_unlock LeagueButton(string name, int price)
	{
		lock_unlock button = Make<lock_unlock>(name);
		button.levelPrice = price;
		button.lockImage = Make<UISprite>("lock", button.gameObject).gameObject;
		button.lockImage.GetComponent<UISprite>().spriteName = "lock";
		return button;
	}

	// The older lock of a league button: its collider off and a locked sprite until the cash is reached.
	static GameObject LockedLook(GameObject button)
	{
		button.AddComponent<BoxCollider>().enabled = false;
		button.AddComponent<UISprite>().spriteName = "locked";
		return button;
	}

	/// <summary>Scene 5: one-way, two-way, Time Attack, the traffic side and the Endless title.</summary>
	static void BuildEndlessPage()
	{
		Make<endless_one_way>("endless_one_way");
		Make<UISprite>("display_endless_text").gameObject.AddComponent<display_endless_text>();
		traffic_left_right side = Make<traffic_left_right>("traffic_left_right");
		side.left_check = Make<UISprite>("left_check", side.gameObject).gameObject;
		side.right_check = Make<UISprite>("right_check", side.gameObject).gameObject;
	}

	/// <summary>Scenes 6-9: a league's ten levels with their best cash, the league total and Back.</summary>
	static void BuildLeagueList(int index)
	{
		endless_one_way root = Make<endless_one_way>("UI Root");
		root.totalTextLeague = Label("totalTextLeague", root.gameObject).gameObject;
		GameObject[] levels = new GameObject[10];
		for (int i = 0; i < 10; i++) levels[i] = Label("l" + (i + 1), root.gameObject).gameObject;
		root.l1 = levels[0]; root.l2 = levels[1]; root.l3 = levels[2]; root.l4 = levels[3]; root.l5 = levels[4];
		root.l6 = levels[5]; root.l7 = levels[6]; root.l8 = levels[7]; root.l9 = levels[8]; root.l10 = levels[9];
		Make<le_1_to_leagues>("le_1_to_leagues", root.gameObject);
	}

	/// <summary>Scene 10: the wheel turning freely, the needle, Spin, Buy, Replay with the tickets, Home.</summary>
	static void BuildSpinWheel()
	{
		spin_rotation wheel = Make<spin_rotation>("spin_rotation");
		Prizes(wheel.gameObject, true);
		wheel.counttext = Label("counttext");
		wheel.counttext1 = Label("counttext1");
		BoxCollider2D needle = Make<needle_collision>("needle").gameObject.AddComponent<BoxCollider2D>();
		needle.isTrigger = true;
		needle.size = new Vector2(0.2f, 0.2f);
		needle.transform.position = new Vector3(0f, 2f, 0f);
		Make<spin_stop>("spin_stop");
		Make<spin_replay>("spin_replay").countObj = Label("tickets").gameObject;
		Make<HomePage>("HomePage").myColor = Color.white;
	}

	/// <summary>Scene 53: the wheel after a level result, Stop, Spin, Buy, and back to the league or Home.</summary>
	static void BuildSpinAfterLevel()
	{
		GameObject wheel = Make("SpinWheel");
		Prizes(wheel, false);
		SpinRotationController spin = Make<SpinRotationController>("SpinRotationController");
		spin.gameObject.AddComponent<AudioSource>();
		spin.transform.position = new Vector3(0f, 2f, 0f);
		BoxCollider needle = spin.gameObject.AddComponent<BoxCollider>();
		needle.isTrigger = true;
		needle.size = new Vector3(0.2f, 0.2f, 1f);
		spin.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		spin.spinWheel = wheel;
		spin.spinLabelObj = Label("spinCount").gameObject;
		spin.coinLabelObj = Label("coinCount").gameObject;
		spin.prizeLabelObj = Label("prize").gameObject;
		spin.play = Make<TweenRotation>("play").gameObject;
		spin.stop = Make<TweenRotation>("stop").gameObject;
		foreach (GameObject button in new[] { spin.play, spin.stop })
		{
			TweenRotation wobble = button.GetComponent<TweenRotation>();
			wobble.to = new Vector3(0, 0, 10);
			wobble.enabled = false;
		}
		spin.particles = Make<ParticleSystem>("particles").gameObject;
		Make<HomePage>("HomePage").myColor = Color.white;
	}

	/// <summary>The wheel's eight prize segments around it, named by their prize; the needle (0.2 wide) sits
	/// at (0, 2) over the first one, and touches one or two segments at any angle. Flat wheels (scene 10) use 2D colliders, the other one 3D triggers.</summary>
	static void Prizes(GameObject wheel, bool flat)
	{
		string[] prizes = { "50", "R1", "100", "0", "200", "R2", "500", "20" };
		for (int i = 0; i < prizes.Length; i++)
		{
			GameObject segment = Make(prizes[i], wheel);
			segment.transform.localPosition = Quaternion.Euler(0f, 0f, -45f * i) * new Vector3(0f, 2f, 0f);
			if (flat) segment.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 1.4f);
			else
			{
				BoxCollider box = segment.AddComponent<BoxCollider>();
				box.isTrigger = true;
				box.size = new Vector3(1.4f, 1.4f, 1f);
			}
		}
	}
}
