/*
 * Runs a level session. Awake loads both music clips, adds a looping audio source, spawns the
 * saved player choice and spawns one random road layout. Start resets the shared static flags and
 * picks endless or time-trial mode from the scene name. Each frame, Update runs a two-second
 * 3-2-Go countdown that turns on the lanes. It also sets the per-lane vehicle limit from speed,
 * shows or hides the goal popup based on the camera, and keeps the music in step with settings and
 * the level outcome. Most state is public static and read by other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public static bool isPaused;
	public static bool isCallVideo;
	public GameObject lanes;
	public GameObject spriteObj;
	public GameObject labelObj;
	public GameObject targetLabel;
	public GameObject[] players;
	public GameObject[] roadParent;

	private UISprite sprite;
	private UILabel label;
	private UILabel showTargetLabel;
	/// <summary>
	/// Becomes true when the two-second countdown ends, at the same moment the lanes are enabled.
	/// </summary>
	public static bool isStartNow;
	public static bool isEndlessMode;
	public static bool isTimeTrial;
	/// <summary>
	/// Per-lane vehicle limit, rewritten every frame in Update from the speedometer.
	/// </summary>
	public static int maxAllowedVehiclesInLane;
	public static bool isTwoWay;
	string targetString;

	public GameObject replay;
	public static bool isLevelFailed;
	public static bool isLevelComplete;

	/// <summary>
	/// GiftBoxController clears this while its reverse tween plays, which stops box taps.
	/// </summary>
	public static bool isTouchEnable;

	/// <summary>
	/// Static, so Awake overwrites it whenever a new controller starts.
	/// </summary>
	public static AudioSource audiosource;
	AudioClip bgMusicClip;
	AudioClip playBgMusicClip;

	int totalCashOnLevelStarts;
	void Awake()
	{
		bgMusicClip=(AudioClip)Resources.Load("sound/menu_and_complete_fail",typeof(AudioClip));
		playBgMusicClip=(AudioClip)Resources.Load("sound/play_area",typeof(AudioClip));

		// Adds a new AudioSource on every Awake and then fetches it through GetComponent.
		gameObject.AddComponent<AudioSource>();
		audiosource=GetComponent<AudioSource>();
		audiosource.volume=0.18f;
		audiosource.loop=true;

		// Caps the frame rate at 35. A sleepTimeout of -1 is Unity's SleepTimeout.NeverSleep,
		// which keeps the screen on.
		Application.targetFrameRate=35;
		maxAllowedVehiclesInLane=4;
		Screen.sleepTimeout=-1;
		lanes.SetActive(false);

		// A missing preference reads as 0, so the first run defaults to player 1.
		if(PlayerPrefs.GetInt("player_index")==0)
		{
			PlayerPrefs.SetInt("player_index",1);
		}

		// The stored index is 1-based, so a saved 3 spawns players[2].
		int i=PlayerPrefs.GetInt("player_index")-1;
		Instantiate(players[i],players[i].transform.position,Quaternion.identity);

		// The integer Range excludes the upper bound, so any roadParent prefab can be picked.
		i=Random.Range(0,roadParent.Length);
		Instantiate(roadParent[i],roadParent[i].transform.position,Quaternion.identity);
	}
	
	void Start ()
	{
		// Static fields outlive scene loads, so every flag is reset here for the new level.
		isCallVideo=false;
		isPaused=false;
		isStartNow=false;
		isTimeTrial=false;
		isEndlessMode=false;
		isLevelFailed=false;
		isLevelComplete=false;
		isTouchEnable=true;
		// Resetting t restarts the countdown clock that WaitForSeconds advances.
		t=0;
		sprite=spriteObj.GetComponent<UISprite>();
		label=labelObj.GetComponent<UILabel>();

		showTargetLabel=targetLabel.GetComponent<UILabel>();
		targetLabel.SetActive(false);
		showTargetLabel.depth=10;

		// Any scene other than Endless counts as a time trial and forces one-way traffic by saving
		// way as 1.
		if(SceneManager.GetActiveScene().name=="Endless")
		{
			isEndlessMode=true;
		}
		else
		{
			isTimeTrial=true;
			PlayerPrefs.SetInt("way",1);
		}

		// In Endless the saved way decides. Any value other than 1 or 2 leaves isTwoWay at its
		// previous static value.
		if(PlayerPrefs.GetInt("way")==1)
		{
			isTwoWay=false;
		}
		if(PlayerPrefs.GetInt("way")==2)
		{
			isTwoWay=true;
		}

		SetTarget();
		// The replay label holds the scene name, and its parent starts hidden.
		replay.GetComponent<UILabel>().text=SceneManager.GetActiveScene().name;
		replay.transform.parent.gameObject.SetActive(false);

		totalCashOnLevelStarts=PlayerPrefs.GetInt("TotalCash");
	}

	// Update is called once per frame
	void Update ()
	{
		// The countdown runs only while its label is visible. Once t passes 2 the label hides and
		// this block stops.
		if(labelObj.activeInHierarchy)
		{
			// The && short-circuits, so t advances only until isStartNow is set and then stays
			// near 2.
			if(!isStartNow && WaitForSeconds(2) )
			{
				isStartNow=true;
				lanes.SetActive(true);
			}
			// The fill drains from 1 to 0 over two seconds; for example, t of 0.5 gives 0.75.
			sprite.fillAmount=Mathf.Lerp(1,0,t/2);
			// Rounding maps t to the shown text: about 0 to 0.5 shows 3, about 0.5 to 1.5 shows 2,
			// then Go... appears until the label hides.
			if(Mathf.RoundToInt(t)==0)
			{
				label.text="" +3;
			}
			if(Mathf.RoundToInt(t)==1)
			{
				label.text="" +2;
			}
			if(Mathf.RoundToInt(t)==2)
			{
				label.text="Go...";
			}
			if(t>2 && labelObj.activeInHierarchy)
			{
				labelObj.SetActive(false);
			}
		}

		// Above 40 kmph the limit is 3 and below 40 it is 2. At exactly 40 no branch matches, so
		// the previous value stays.
		if(SpeedoMeter.speed_kmph>80)
		{
			maxAllowedVehiclesInLane=3;
		}
		else if(SpeedoMeter.speed_kmph<=80 && SpeedoMeter.speed_kmph>40)
		{
			maxAllowedVehiclesInLane=3;
		}
		else if (SpeedoMeter.speed_kmph<40)
		{
			maxAllowedVehiclesInLane=2;
		}

		// After the countdown, the goal popup scales in while the camera is not set and the game
		// is not paused, and it shows targetString.
		if(t>2 && !CameraController.isCameraSet && !targetLabel.activeInHierarchy && !isPaused)
		{
			targetLabel.SetActive(true);
			targetLabel.GetComponent<TweenScale>().PlayForward();
			showTargetLabel.text=targetString;
		}
		// The popup scales back out once the camera is set or the player is destroyed. Nothing
		// here sets it inactive.
		if(CameraController.isCameraSet && targetLabel.activeInHierarchy)
		{
			targetLabel.GetComponent<TweenScale>().PlayReverse();
		}
		if( targetLabel.activeInHierarchy &&  PlayerController.isDestroyPlayer)
		{
			targetLabel.GetComponent<TweenScale>().PlayReverse();
		}

		AudioControl();
	}
	
	/// <summary>
	/// Countdown clock in seconds. It is static and reset in Start.
	/// </summary>
	public static float t;
	/// <summary>
	/// Adds this frame's delta to t and reports whether t has reached the given time. It has to be
	/// called every frame for t to advance.
	/// </summary>
	private bool WaitForSeconds(float waitingTimeInSeconds)
	{
		t+=Time.deltaTime;
		if(t >=waitingTimeInSeconds) 
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Chooses the goal text by exact scene name. A scene not listed leaves targetString null, and
	/// Endless gets a single space.
	/// </summary>
	void SetTarget()
	{
		if(SceneManager.GetActiveScene().name=="Endless")
		{
			targetString=" ";
		}
		if(SceneManager.GetActiveScene().name=="TimeAttack")
		{
			targetString="Reach to finish point within Given Time";
		}
		if(SceneManager.GetActiveScene().name=="1")
		{
			// Level 1 shows the saved TimeAttackRecord preference, which is 0 if nothing is
			// stored.
			targetString="Break Your Own Record " + PlayerPrefs.GetInt("TimeAttackRecord");
		}
		if(SceneManager.GetActiveScene().name=="2")
		{
			targetString="Cross 5 close calls within Given Time.\nAtleast 3 close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="3")
		{
			targetString="Maintain speed above 80 kmph atleast for 40 seconds.";
		}
		if(SceneManager.GetActiveScene().name=="4")
		{
			targetString="Collect 6 fuel bottles within 60 seconds.\nAtleast 4 bottles.";
		}
		if(SceneManager.GetActiveScene().name=="5")
		{
			targetString="Collect Atleast 80 coins out of 130.\n100-130 coins :3000$\n90-100 coins :1500$\n80-90 coins :500$";
		}
		if(SceneManager.GetActiveScene().name=="6")
		{
			targetString="Smash 25 vehicles with shields.\nAtleast above 10 Vehicles.";
		}
		if(SceneManager.GetActiveScene().name=="7")
		{
			targetString="Collect the word SOLVORIX.\nAtleast 3 letters.";
		}
		if(SceneManager.GetActiveScene().name=="8")
		{
			targetString="Reach to finish point within Given Time.Every close pass will give you 1 additional second";
		}
		if(SceneManager.GetActiveScene().name=="9")
		{
			targetString="Maintain 100 kmph for 50 sec.\nAtleast for 25 sec.";
		}
		if(SceneManager.GetActiveScene().name=="10")
		{
			targetString="Survive in best 120 seconds above 80 kmph.\nAtleast for 40 seconds.";
		}
		if(SceneManager.GetActiveScene().name=="11")
		{
			targetString="Reach to finish point within Given Time.";
		}
		if(SceneManager.GetActiveScene().name=="12")
		{
			targetString="Cross 10 close calls within Given Time.\nAtleast 8 Close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="13")
		{
			targetString="Maintain speed above 80 kmph atleast for 60 seconds.";
		}
		if(SceneManager.GetActiveScene().name=="14")
		{
			targetString="Reach to finish point within Given Time.";
		}
		if(SceneManager.GetActiveScene().name=="15")
		{
			targetString="Collect 80 coins out of 120.";
		}
		if(SceneManager.GetActiveScene().name=="16")
		{
			targetString="Reach the Destination with in 50 sec with close call of vehicle earn time 1 sec.";
		}
		if(SceneManager.GetActiveScene().name=="17")
		{
			targetString="Collect the word RASH Racing.";
		}
		if(SceneManager.GetActiveScene().name=="18")
		{
			targetString="Cross the finish point before your opponents within given time.";
		}
		if(SceneManager.GetActiveScene().name=="19")
		{
			targetString="Cross the finish point before your opponents within given time.";
		}
		if(SceneManager.GetActiveScene().name=="20")
		{
			targetString="Cross the finish point before your opponents within given time.";
		}
		if(SceneManager.GetActiveScene().name=="21")
		{
			targetString="Reach the destination before your opponent reach within time and must collect 30 coins.";
		}
		if(SceneManager.GetActiveScene().name=="22")
		{
			targetString="Reach the destination before your opponents reach within time and must do 5 close calls.";
		}
		if(SceneManager.GetActiveScene().name=="23")
		{
			targetString="Reach the destination before your opponents reach within time and smash 20 vehicles with shields.";
		}
		if(SceneManager.GetActiveScene().name=="24")
		{
			targetString="Cross the finish point before your opponents within given time. Each close overtake adds 1 second.";
		}
		if(SceneManager.GetActiveScene().name=="25")
		{
			targetString="Cross the finish point before your opponents within given time. Maintain 100 KMPH for 20 seconds";
		}
		if(SceneManager.GetActiveScene().name=="26")
		{
			targetString="Cross the finish point before your opponents within given time with 5 close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="27")
		{
			targetString="Cross the finish point before your opponents within given time and smash 30 vehicles with shields.";
		}
		if(SceneManager.GetActiveScene().name=="28")
		{
			targetString="Cross the finish point before your opponents within given time with 10 close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="29")
		{
			targetString="Cross the finish point before your opponents within given time. Each close overtake adds 1 second.";
		}
		if(SceneManager.GetActiveScene().name=="30")
		{
			targetString="Cross the finish point before your 3 opponents within given time with 5 close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="31")
		{
			targetString="Cross the finish point before your 3 opponents within given time and smash 25 vehicles with shields.";
		}
		if(SceneManager.GetActiveScene().name=="32")
		{
			targetString="Cross the finish point before your opponents within given time with 10 close overtakes.";
		}
		if(SceneManager.GetActiveScene().name=="33")
		{
			targetString="Cross the finish point before your opponents within given time.\nCollect 40 coins also.";
		}
		if(SceneManager.GetActiveScene().name=="34")
		{
			targetString="Defeat your opponents within given time.\n Maintain 100 KMPH for 30 seconds";
		}
		if(SceneManager.GetActiveScene().name=="35")
		{
			targetString="Defeat your opponents. \nMaintain 100 KMPH for 20 seconds.\nCollect 30 coins";
		}
		if(SceneManager.GetActiveScene().name=="36")
		{
			targetString="Defeat your opponents.\nMaintain 100 KMPH for 30 seconds.\nCollect 80 coins.";
		}
		if(SceneManager.GetActiveScene().name=="37")
		{
			targetString="Defeat your opponents.\n Maintain 100 KMPH for 30 seconds.\nTake 5 close over takes.";
		}
		if(SceneManager.GetActiveScene().name=="38")
		{
			targetString="Defeat your opponents.\nTake 15 close over takes.\nSmash 35 vehicles. ";
		}
		if(SceneManager.GetActiveScene().name=="39")
		{
			targetString="Defeat your opponent. Collect atleast 4 letters of the word SOLVORIX. ";
		}
		if(SceneManager.GetActiveScene().name=="40")
		{
			targetString="Defeat your opponents. Collect letters of the word SOLVORIX word alongwith 60 coins.";
		}
	}

	/// <summary>
	/// Hides the goal popup only once CameraController reports the camera is set. Otherwise the
	/// call does nothing.
	/// </summary>
	public void HideTagetPopUp()
	{
		if(CameraController.isCameraSet)
		{
			targetLabel.SetActive(false);
		}
	}

	/// <summary>
	/// A music_on of 1 enables the source, 2 disables it, and any other value leaves it unchanged.
	/// </summary>
	void AudioControl()
	{
		if(PlayerPrefs.GetInt("music_on")==1 && !audiosource.enabled)
		{
			audiosource.enabled=true;
		}
		if(PlayerPrefs.GetInt("music_on")==2 && audiosource.enabled)
		{
			audiosource.enabled=false;
		}

		if(audiosource.enabled)
		{
			// The menu clip plays once the level ends and the play-area clip plays otherwise.
			// Checking the clip first means Play restarts only when the clip changes, not every
			// frame.
			if(isLevelFailed == true || isLevelComplete==true)
			{
				if(audiosource.clip!=bgMusicClip)
				{
					audiosource.clip=bgMusicClip;
					audiosource.Play();
				}
			}
			else if((isLevelFailed != true || isLevelComplete !=true) && audiosource.clip!=playBgMusicClip)
			{
				audiosource.clip=playBgMusicClip;
				audiosource.Play();
			}
		}
	}
}
