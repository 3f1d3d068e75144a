/*
 * Runs a countdown and a count of seconds at 80 km/h or more, shared through statics with
 * BikeBar3. BikeBar3 draws its bar from totalConsumedTime and completes the level. Update advances
 * both counts only while play is running. LateUpdate fails the level if the clock reaches zero
 * before 40 seconds at speed were counted.
 */
using UnityEngine;
using System.Collections;

public class SecDisplayLevel3 : MonoBehaviour {
	
	public int sec;
	public static float totalConsumedTime;
	public GameObject levelfailed;
	public GameObject timer2Label;
	public static int startSec;
	public static int surviveSec;
	
	public static bool notFailOnTimer;
	
	bool time_stop;
	UILabel counttext;
	UILabel timer2LabelText;
	public static int secLeft;

	void Start () {
		time_stop = false;
		counttext = GetComponent<UILabel>();
		timer2LabelText = timer2Label.GetComponent<UILabel>();
		// Statics keep their values across scene loads, so every shared value is reset here at
		// level start.
		secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;
		surviveSec = 0;
		totalConsumedTime = 0;
	}
	
	/// <summary>
	/// Separate accumulators let the countdown and the speed count each carry their own partial
	/// second.
	/// </summary>
	float t = 0;
	float t2 = 0; 
	bool WaitForSeconds(float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
		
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
		counttext.text = sec.ToString("0");
		timer2LabelText.text = surviveSec.ToString ("0");
		
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) 
		{
			// totalConsumedTime stops growing while paused or once the level is decided, so the
			// bar in BikeBar3 freezes with it.
			totalConsumedTime += Time.deltaTime;
			
			if(sec > 0 && WaitForSeconds (1.0f))
			{
				sec--;
			}
			
			// Time below 80 km/h does not call WaitForSeconds2, so only time at speed adds up
			// toward each surviveSec step.
			if(SpeedoMeter.speed_kmph >= 80 && WaitForSeconds2 (1.0f))
			{
				surviveSec++;
			}
			
			secLeft = sec;
		}
	}
	
	void LateUpdate () {
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) {
			StartCoroutine (Wait ());
			// Reaching zero with 40 or more leaves the decision to BikeBar3, which completes the
			// level on the same threshold.
			if (sec == 0 && surviveSec < 40) {
				GameController.isLevelFailed = true;
			}
		}
	}
	
	IEnumerator Wait()
	{
		yield return new WaitForEndOfFrame();
	}
}
