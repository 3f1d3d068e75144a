/*
 * Drives the menu scenes through the Play helpers. Each test loads a scene with seeded
 * PlayerPrefs, clicks wired handlers by "Object.Method" name, and checks the active build index,
 * label texts, lock and collider states and PlayerPrefs. Play.Scene wipes PlayerPrefs and input
 * before every load, so each test and each loop pass sees only the keys it passes. The wheel tests
 * read the prize from a label and cross-check it with NearestPrize, which finds the wheel segment
 * closest to the needle once the wheel has stopped.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 8-11: the mode page, the leagues and their level lists, the Endless page and the spin wheels.</summary>
public class PageTests
{
	/// <summary>
	/// The check marks are read through UISprite.enabled, not the object's active flag; a name that
	/// Find does not return throws here instead of reading as hidden.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name).GetComponent<UISprite>().enabled; }

	/// <summary>
	/// The comeback pref picks the back target: 1 goes to scene 0, 2 to 1, 3 to 2, and 0 stays on
	/// the mode page, scene 3.
	/// </summary>
	[Theory] // job 8
	[InlineData(1, 0)]
	[InlineData(2, 1)]
	[InlineData(3, 2)]
	[InlineData(0, 3)]
	public void BackFromModePageGoesWhereThePlayerCameFrom(int comeback, int scene)
	{
		Play.Scene(3, ("comeback", comeback));
		// Zero seconds runs no frames after the click, so the single frame below is the only one
		// before the checks.
		Play.Click("back_to_main.On_click", 0f);
		Engine.Frame(); // the frame the async load runs behind the Loading cover
		Assert.Equal(scene, Play.ActiveScene);
		// The Loading cover is drawn only when the back button leaves scene 3; the comeback 0 row
		// stays and draws none.
		Assert.Equal(scene != 3, GUI.drawn.Contains("Loading..."));
	}

	[Fact] // job 9
	public void LeaguesOpenByCashAndLaunchALevel()
	{
		// 16000 clears the Regional_champ price but not Super_Cross's; scene 7's list starts at
		// key 11, so key "12" is its second level and shows as l2.
		Play.Scene(3, ("TotalCash", 16000), ("12", 700));
		Play.Click("leagues_on_click.On_click");
		Assert.Equal(4, Play.ActiveScene);
		Assert.Equal("16000", Play.Label("Total_cash"));
		Assert.False(GameObject.Find("Regional_champ").transform.FindChild("lock").gameObject.activeSelf);
		Assert.True(GameObject.Find("Regional_champ").GetComponent<BoxCollider>().enabled);
		Assert.True(GameObject.Find("Super_Cross").transform.FindChild("lock").gameObject.activeSelf);
		// Host.Click is used here because Play.Click asserts that the click lands, and the locked
		// league must refuse it.
		Assert.False(Host.Click("Super_Cross.On_click"));
		Play.Click("Regional_champ.On_click");
		Assert.Equal(7, Play.ActiveScene);
		Assert.Equal("700", Play.Label("l2"));
		Play.Click("le_1_to_leagues.On_click");
		// Carrer opens list scene 6, whose Rc1 button loads level scene 13.
		Play.Click("Carrer.On_click");
		Assert.Equal(6, Play.ActiveScene);
		Play.Click("UI Root.Rc1");
		Assert.Equal(13, Play.ActiveScene);
	}

	[Fact] // job 10
	public void EndlessAndTimeAttackEntry()
	{
		Play.Scene(3);
		Play.Click("endless_his_page.On_click");
		Assert.Equal(5, Play.ActiveScene);
		// With no prefs set, the Endless page shows Bike_1 and the left check mark.
		Assert.Equal("Bike_1", GameObject.Find("display_endless_text").GetComponent<UISprite>().spriteName);
		Assert.True(Shown("left_check") && !Shown("right_check"));
		Play.Click("endless_one_way.LeftHandDrive");
		Assert.True(Shown("right_check") && !Shown("left_check"));
		Play.Click("traffic_left_right.LHBbutton");
		// LHBbutton stores side 1, and the two-way button stores way 2 as it loads scene 11.
		Assert.Equal(1, PlayerPrefs.GetInt("side"));
		Play.Click("endless_one_way.on_click_twoway");
		Assert.Equal(11, Play.ActiveScene);
		Assert.Equal(2, PlayerPrefs.GetInt("way"));

		Play.Scene(3);
		// Time Attack loads scene 12 from both the mode page and the Endless page.
		Play.Click("time_attack.TimeAttack");
		Assert.Equal(12, Play.ActiveScene);
		Play.Scene(5);
		Play.Click("endless_one_way.TimeAttack");
		Assert.Equal(12, Play.ActiveScene);
	}

	[Fact] // job 11
	public void SpinTheWheelFromTheMenuAndAfterALevel()
	{
		Play.Scene(10, ("coin", 100), ("spinwheel", 1));
		// Twelve seconds lets the wheel coast to rest before the prize is read.
		Play.Click("spin_stop.Onclick", 12f);
		Assert.Equal("You Won ", Play.Label("counttext1"));
		string prize = Play.Label("counttext").TrimEnd('$');
		Assert.Equal(prize, NearestPrize("spin_rotation", "needle"));
		// R1 and R2 are ticket segments: they pay no coins and raise the tickets label from 1 to
		// 2.
		bool ticket = prize == "R1" || prize == "R2";
		Assert.Equal(ticket ? 100 : 100 + int.Parse(prize), PlayerPrefs.GetInt("coin"));
		Assert.Equal(ticket ? "2" : "1", Play.Label("tickets"));
		int coins = PlayerPrefs.GetInt("coin");
		Play.Click("spin_stop.OnTicketClick");
		Play.Click("spin_replay.Onclick");
		Assert.Equal(ticket ? "2" : "1", Play.Label("tickets"));
		// Spending a ticket and replaying leaves the tickets label as it was but costs 50 coins.
		Assert.Equal(coins - 50, PlayerPrefs.GetInt("coin"));
		Assert.False(spin_rotation.isTouchEnable);
		Assert.Empty(Engine.errors);
		Play.Click("HomePage.On_click_Home");
		Assert.Equal(0, Play.ActiveScene);

		Play.Scene(53, ("coin", 100), ("activeSceneIndex", 25));
		Play.Click("SpinRotationController.OnStopClick", 9f);
		prize = Play.Label("prize");
		Assert.Equal(prize, NearestPrize("SpinWheel", "SpinRotationController"));
		ticket = prize == "R1" || prize == "R2";
		Assert.Equal(ticket ? "100" : 100 + int.Parse(prize) + "", Play.Label("coinCount"));
		Play.Click("SpinRotationController.OnBuyClick");
		Play.Click("SpinRotationController.OnPlaySpinClick");
		// After buying and playing a spin, spinCount ends at 1 after a ticket prize and at 0
		// otherwise.
		Assert.Equal(ticket ? "1" : "0", Play.Label("spinCount"));
		Assert.Empty(Engine.errors);
		Play.Click("HomePage.SpinWheelLeagueClick");
		Assert.Equal(7, Play.ActiveScene);
	}

	// The segment of the wheel nearest the needle, where the wheel came to rest.
	static string NearestPrize(string wheel, string needle)
	{
		Vector3 at = GameObject.Find(needle).transform.position;
		string best = null;
		float d = float.MaxValue;
		// Linear scan over the wheel's direct children; the strict less-than keeps the first child
		// on a tie, and a wheel with no children returns null.
		foreach (Transform segment in GameObject.Find(wheel).transform)
		{
			if ((segment.position - at).magnitude < d)
			{
				d = (segment.position - at).magnitude;
				best = segment.name;
			}
		}
		return best;
	}

	[Fact]
	public void LeaguePriceTiersAndScrollPosition()
	{
		// Row by row, cash, the scroll value it must give exactly, and how many leagues it opens:
		// 12000 still opens only Carrer but scrolls to 0.6664827, 15000 opens two, 25000 three and
		// 50000 all four.
		int[] cash = { 0, 1000, 12000, 15000, 25000, 26000, 50000, 60000 };
		float[] scroll = { 0f, 0.3401104f, 0.6664827f, 0.6664827f, 0.6664827f, 0.6664827f, 1f, 1f };
		string[] leagues = { "Carrer", "Regional_champ", "Super_Cross", "Super_Final" };
		int[] open = { 1, 1, 1, 2, 3, 3, 4, 4 };
		for (int i = 0; i < cash.Length; i++)
		{
			Play.Scene(4, ("TotalCash", cash[i]));
			Engine.Frame();
			Assert.Equal(scroll[i], GameObject.Find("scroll_change").GetComponent<UIScrollBar>().value);
			for (int l = 0; l < 4; l++)
				Assert.Equal(l >= open[i], GameObject.Find(leagues[l]).transform.FindChild("lock").gameObject.activeSelf);
			for (int l = 1; l < 4; l++)
				Assert.Equal(l < open[i], GameObject.Find(leagues[l]).GetComponent<BoxCollider>().enabled);
		}
		// Lowering cash below 15000 while the page is open relocks Regional_champ after one frame,
		// so the page rereads TotalCash after load.
		PlayerPrefs.SetInt("TotalCash", 14999);
		Engine.Frame();
		Assert.True(GameObject.Find("Regional_champ").transform.FindChild("lock").gameObject.activeSelf);
	}

	[Theory]
	[InlineData(6, 1, "Rc1", 13)]
	[InlineData(7, 11, "SC1", 23)]
	[InlineData(8, 21, "SF1", 33)]
	[InlineData(9, 31, "SF11", 43)]
	public void LeagueListShowsItsTotalsAndLaunchesItsLevels(int list, int firstKey, string button, int level)
	{
		// Each list reads ten keys from firstKey: for scene 7, keys 11 to 20. The 5000 at
		// firstKey+10 must stay out of the total, so 1200 + 300 gives $1500 against 30000.
		Play.Scene(list, (firstKey + "", 1200), (firstKey + 9 + "", 300), (firstKey + 10 + "", 5000));
		Assert.Equal("$1500/30000", Play.Label("totalTextLeague"));
		Assert.Equal("1200", Play.Label("l1"));
		Assert.Equal("300", Play.Label("l10"));
		Play.Click("UI Root." + button);
		Assert.Equal(level, Play.ActiveScene);
	}

	[Theory]
	[InlineData(1, "R1")]
	[InlineData(2, "100")]
	public void MenuWheelPaysTheSegmentUnderTheNeedle(int segment, string prize)
	{
		Play.Scene(10, ("coin", 10));
		// Each segment spans 45 degrees: 45 puts R1 under the needle, 90 puts "100".
		GameObject.Find("spin_rotation").transform.rotation = Quaternion.Euler(0f, 0f, 45f * segment);
		spin_rotation.speed = 6f; // the wheel all but at rest
		Play.Click("spin_stop.Onclick", 0.2f);
		Assert.Equal(prize + "$", Play.Label("counttext"));
		// "100" adds 100 to the 10 coins; R1 pays nothing but sets spinwheel to 1 and turns on
		// replay_mode.
		Assert.Equal(prize == "R1" ? 10 : 110, PlayerPrefs.GetInt("coin"));
		Assert.Equal(prize == "R1" ? 1 : 0, PlayerPrefs.GetInt("spinwheel"));
		Assert.Equal(prize == "R1", spin_rotation.replay_mode);
		Play.Click("spin_stop.Onclick", 0.2f); // the wheel at rest pays once
		Assert.Equal(prize == "R1" ? 10 : 110, PlayerPrefs.GetInt("coin"));
		Assert.Equal(prize == "R1" ? 1 : 0, PlayerPrefs.GetInt("spinwheel"));
	}

	[Theory]
	[InlineData(12, 4)]
	[InlineData(11, 3)]
	[InlineData(15, 6)]
	[InlineData(25, 7)]
	[InlineData(35, 8)]
	[InlineData(45, 9)]
	public void LevelWheelReturnsToTheLevelsLeague(int level, int scene)
	{
		// The rows pair the stored level with the scene the wheel's exit opens: 12 goes to 4, 11
		// to 3, 15 to 6, 25 to 7, 35 to 8 and 45 to 9.
		Play.Scene(53, ("activeSceneIndex", level));
		Play.Click("HomePage.SpinWheelLeagueClick");
		Assert.Equal(scene, Play.ActiveScene);
	}
}
