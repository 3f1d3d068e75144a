/*
 * Counts down whole seconds on its UILabel while the game runs and no result is set. In LateUpdate
 * it fails the level when the count reaches 0.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Level 38 countdown. It publishes the seconds left (secLeft), the starting seconds (startSec) and
/// the time spent at 100 km/h or more (surviveSec) through statics.
/// </summary>
public class SecDisplayLevel38 : MonoBehaviour
{
	public static float totalConsumedTime;
	public static bool notFailOnTimer;

	public static int secLeft;

	public int sec;

	public static int startSec;
	public static int surviveSec;

	bool time_stop;

	UILabel counttext;
	float t;

	float t2;

	// Use this for initialization
	void Start ()
	{
		time_stop = false;
		counttext = GetComponent<UILabel> ();
		secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;

		surviveSec = 0;

		totalConsumedTime = 0;
	}

	/// <summary>
	/// Separate accumulators, t and t2, let the countdown and the speed timer tick independently.
	/// Each returns true at most once per frame and drops any overshoot when it resets.
	/// </summary>
	bool WaitForSeconds (float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
		if (t >= waitingTimeInSeconds) {
			t = 0;
			return true;
		} else {
			return false;
		}
	}

	bool WaitForSeconds2 (float waitingTimeInSeconds)
	{
		t2 += Time.deltaTime;
		if (t2 >= waitingTimeInSeconds) {
			t2 = 0;
			return true;
		} else {
			return false;
		}
	}
	// Update is called once per frame
	void Update ()
	{
		counttext.text = sec.ToString ("0");

		// Because of the startSec > 0 guard, a sec of 0 set in the inspector never starts the
		// timer or the failure check.
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) {
			totalConsumedTime += Time.deltaTime;

			if (sec > 0) {
				if (WaitForSeconds (1)) {
					sec--;
				}
				
			} 
			// t2 grows only while speed is 100 km/h or more, and it is not reset on slowing down.
			// So 0.6 s fast, a slower stretch, then 0.4 s fast adds one second.
			if (SpeedoMeter.speed_kmph >= 100) {
				if (WaitForSeconds2 (1)) {
					surviveSec++;
				}
				
			}
			secLeft = sec;
		}
	}

	void LateUpdate ()
	{
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) {			
			StartCoroutine (Wait ());


			// Update runs first each frame, so the same frame that decrements sec to 0 also fails
			// the level here.
			if (sec == 0) {
				GameController.isLevelFailed = true;
			}
		}

	}

	IEnumerator Wait ()
	{
		yield return new WaitForEndOfFrame ();
	}
}
