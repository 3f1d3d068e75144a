/*
 * Counts the level clock down once per second and counts the seconds spent at 100 km/h or more.
 * Both counts are published through statics that BikeBar25 reads for its result text. Update ticks
 * only while the game runs unpaused and undecided, and LateUpdate then fails the level when the
 * clock reaches zero.
 */
using UnityEngine;
using System.Collections;

public class SecDisplayLevel25 : MonoBehaviour {
	
	public int sec;
	public static float totalConsumedTime;
	public GameObject levelfailed;
	public GameObject timer2Label;

	public static bool notFailOnTimer;
	
	bool time_stop;
	UILabel counttext;
	UILabel timer2LabelText;
	public static int secLeft;
	public static int startSec;
	public static int surviveSec;

	void Start () {
		time_stop = false;
		counttext = GetComponent<UILabel>();
		timer2LabelText = timer2Label.GetComponent<UILabel>();
		// Statics outlive a scene load, so each must be reset here when the level starts.
		secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;
		surviveSec = 0;
		totalConsumedTime = 0;
	}
	
	/// <summary>
	/// Each helper has its own accumulator, so the countdown and the speed timer tick
	/// independently.
	/// </summary>
	float t = 0;
	float t2 = 0; 
	bool WaitForSeconds(float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
		
		// Any time past the threshold is dropped on reset, so each tick takes at least a full
		// second of frames.
		if (t >= waitingTimeInSeconds)
		{
			t = 0;
			return true;
		}
		return false;
	}

	bool WaitForSeconds2(float waitingTimeInSeconds)
	{
		t2 += Time.deltaTime;
		
		if (t2 >= waitingTimeInSeconds)
		{
			t2 = 0;
			return true;
		}
		return false;
	}
	
	void Update () 
	{
		// The labels refresh every frame, even while paused or after the level ends.
		counttext.text = sec.ToString("0");
		timer2LabelText.text = surviveSec.ToString ("0");

		// startSec of zero or less stops all timing, so a level set up with no time never fails on
		// the timer.
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) 
		{
			totalConsumedTime += Time.deltaTime;

			if(sec > 0 && WaitForSeconds (1.0f))
			{
				sec--;
			}

			// WaitForSeconds2 is only called at speed, so t2 gathers time at 100 km/h or more
			// across separate stretches. For example, 0.6 s at speed, a slowdown, then 0.4 s more
			// adds one.
			if(SpeedoMeter.speed_kmph >= 100 && WaitForSeconds2 (1.0f))
			{
				surviveSec++;
			}
			secLeft = sec;
		}
	}

	void LateUpdate () {
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) {
			StartCoroutine (Wait ());
			// LateUpdate runs after every Update, so the failure lands in the same frame the clock
			// hits zero.
			if (sec == 0) {
				GameController.isLevelFailed = true;
				LevelFailed.reasonText = "Out of time.";
			}
		}
	}

	IEnumerator Wait()
	{
		yield return new WaitForEndOfFrame();
	}
}
