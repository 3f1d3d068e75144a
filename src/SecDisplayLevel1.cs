/*
 * Counts down whole seconds while the race is running and unpaused, and accumulates raw elapsed
 * time alongside. LateUpdate fails the level when the count reaches zero unless notFailOnTimer has
 * been set. Start resets every static, so no values carry over from an earlier run of this script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Countdown from the saved "TimeAttackRecord" value. It publishes the seconds left (secLeft) and
/// the start value (startSec) for other scripts.
/// </summary>
public class SecDisplayLevel1 : MonoBehaviour {

    public static float totalConsumedTime;
	public static bool notFailOnTimer;

	public static int secLeft;
	public int sec;
	public GameObject levelfailed;
	public static int startSec;
	bool time_stop;
	UILabel counttext;
	float t;

    void Start () {
		time_stop = false;
		counttext = GetComponent<UILabel> ();
		// A missing key gives 0. A startSec of 0 keeps the Update and LateUpdate guards false, so
		// the timer neither runs nor fails.
		sec = PlayerPrefs.GetInt ("TimeAttackRecord");
		secLeft = sec;
		startSec = sec;
	    notFailOnTimer = false;
        totalConsumedTime = 0;

    }

	/// <summary>
	/// Adds frame time to t and returns true once the interval is reached, then resets t to 0 and
	/// drops the overshoot. At 0.3-second frames, one second completes on the fourth frame, at 1.2
	/// seconds.
	/// </summary>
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

	void Update () {

		counttext.text = sec.ToString ("0");

        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            totalConsumedTime += Time.deltaTime;
            if (sec > 0)
			{
				if (WaitForSeconds (1)) {
					sec -= 1;
				}
			}

			// secLeft changes only while the guard holds, so it keeps its last value when paused
			// or finished.
			secLeft = sec;
		}
	}

	void LateUpdate()
	{
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            StartCoroutine(Wait());

			if (sec == 0)
			{
				if (!notFailOnTimer) {
					GameController.isLevelFailed = true;

				}


			}

		}

	}

	private IEnumerator Wait() {
		yield return new WaitForEndOfFrame();
	}
}
