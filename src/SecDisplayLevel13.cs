/*
 * Runs the level 13 timer. An inspector-set sec counts down once per second while the race runs,
 * and totalConsumedTime accumulates raw frame time. surviveSec counts seconds spent at 80 km/h or
 * more, read from SpeedoMeter.speed_kmph. Both counts appear on labels and are published as
 * statics for BikeBar13. When the countdown reaches zero, LateUpdate fails the level if fewer than
 * 60 seconds were survived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SecDisplayLevel13 : MonoBehaviour {

    public static float totalConsumedTime;
    public static bool notFailOnTimer;
    public static int secLeft;
    public int sec;
    public GameObject levelfailed;
    public GameObject timer2Label;
    public static int startSec;
    public static int surviveSec;
    bool time_stop;
    UILabel counttext;
    UILabel timer2LabelText;
    float t;
    float t2;
    void Start () {
		time_stop = false;
		counttext = GetComponent<UILabel> ();
        timer2LabelText = timer2Label.GetComponent<UILabel>();
        // sec is set in the inspector. A value of 0 makes startSec 0, which keeps both guarded
        // blocks from ever running.
        secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;
        surviveSec = 0;
        totalConsumedTime = 0;

    }

	bool WaitForSeconds(float waitingTimeInSeconds)
	{
        t += Time.deltaTime;
        if (t >= waitingTimeInSeconds)
		{
			t = 0f;
			return true;
		}

		return false;
	}
    /// <summary>
    /// t2 is separate from t, so seconds at speed are timed apart from the countdown's ticks.
    /// </summary>
    bool WaitForSeconds2(float waitingTimeInSeconds)
	{
        t2 += Time.deltaTime;
        if (t2 >= waitingTimeInSeconds)
		{
            t2 = 0f;
			return true;
		}

		return false;
	}
    void Update () {
		counttext.text = sec.ToString ("0");
        timer2LabelText.text = surviveSec.ToString ("0");

        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            totalConsumedTime += Time.deltaTime;
            if (sec > 0)
			{
				if (WaitForSeconds (1)) {
					sec -= 1;
				}
			}
            // Dropping under 80 km/h pauses t2 without clearing it. A partial second carries over
            // to the next fast stretch, so 0.7 seconds plus 0.3 seconds counts one.
            if(SpeedoMeter.speed_kmph >= 80)
            {
                 if (WaitForSeconds2(1))
                 {
                      surviveSec += 1;
                 }
            }
			// secLeft mirrors sec for BikeBar13's win check.
			secLeft = sec;
		}
	}
    void LateUpdate()
	{
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            StartCoroutine(Wait());

			// Failure needs both a zero countdown and fewer than 60 high-speed seconds. At 60 or
			// more, completion is left to BikeBar13.
			if (sec == 0 && surviveSec < 60)
			{
				GameController.isLevelFailed = true;
				LevelFailed.reasonText = "Out of time.";
			}

		}
	}
	private IEnumerator Wait() {
		yield return new WaitForEndOfFrame();
	}
}
