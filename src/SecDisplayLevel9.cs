/*
 * Runs level 9's countdown and a second counter of seconds spent at 100 km/h or more, and
 * publishes both through statics that BikeBar9 reads. Update advances them only while the race is
 * started, unpaused and unresolved. LateUpdate then fails the level when the countdown reaches
 * zero with fewer than 25 survived seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class SecDisplayLevel9 : MonoBehaviour
{
	public static float totalConsumedTime;
	public static bool notFailOnTimer;
	public static int secLeft;
	public int sec;

	public GameObject levelfailed;
	public GameObject timer2Label;

	public static int startSec;
	public static int surviveSec;

	private bool time_stop;
	private UILabel counttext;
	private UILabel timer2LabelText;
	private float t;
	private float t2;


	// Use this for initialization
	void Start()
	{
		time_stop = false;
		counttext = GetComponent<UILabel> ();
		timer2LabelText = timer2Label.GetComponent<UILabel> ();
		// startSec keeps the starting seconds while sec and secLeft count down; statics are reset
		// here because they outlive scene loads.
		secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;
		surviveSec = 0;
		totalConsumedTime = 0;
	}

	/// <summary>
	/// Adds frame time and returns true once the interval has passed, resetting to zero and
	/// dropping any overshoot. With 0.4-second frames it returns true on the third call.
	/// </summary>
	bool WaitForSeconds (float waitingTimeInSeconds)
	{
		t += Time.deltaTime;

		if (t >= waitingTimeInSeconds) 
		{
			t = 0f;
			return(true);
		}
		return(false);
	}

	/// <summary>
	/// This is a separate accumulator so the speed counter ticks independently of the countdown.
	/// </summary>
	bool WaitForSeconds2 (float waitingTimeInSeconds)
	{
		t2 += Time.deltaTime;

		if (t2 >= waitingTimeInSeconds) 
		{
			t2 = 0f;
			return(true);
		}
		return(false);
	}

	// Update is called once per frame
	void Update()
	{
		counttext.text = sec.ToString ("0");
		timer2LabelText.text = surviveSec.ToString ("0");

		// The startSec > 0 check keeps a level set with zero seconds from running the timer at
		// all.
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) {
			totalConsumedTime += Time.deltaTime;
			if (sec > 0 && WaitForSeconds (1.0f)) 
			{ 
				sec--;
			}
			// Because of short-circuiting, t2 only accumulates while speed is at least 100. Slow
			// stretches pause the count without losing partial progress.
			if (SpeedoMeter.speed_kmph >= 100 && WaitForSeconds2 (1.0f)) {
				surviveSec++;	
			}
			secLeft = sec;
		}
	}

	void LateUpdate()  
	{
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) 
		{
			StartCoroutine(Wait());
			// This runs after every Update, so it sees this frame's final sec and surviveSec.
			if (sec == 0 && surviveSec < 25) 
			{
				GameController.isLevelFailed = true;
				LevelFailed.reasonText = "Out of time.";
			}
		}
	}

	IEnumerator Wait()
	{
		yield return new WaitForEndOfFrame ();
	}
}
