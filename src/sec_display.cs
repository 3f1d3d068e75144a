using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Countdown for timed levels; secLeft is the static copy other scripts read as the seconds
/// remaining.
/// </summary>
public class sec_display : MonoBehaviour
{

	public static float totalConsumedTime;
	public static bool notFailOnTimer;
	public static int secLeft;
	public int sec;

	public GameObject levelfailed;

	public static int startSec;

	private bool time_stop;
	private UILabel counttext;
	private float t;


	// Use this for initialization
	void Start()
	{
		time_stop = false;
		counttext = GetComponent<UILabel> ();
		secLeft = sec;
		startSec = sec;
		notFailOnTimer = false;
		totalConsumedTime = 0;
	}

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



	// Update is called once per frame
	void Update()
	{
		counttext.text = secLeft.ToString ("0");


			if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
			{
				totalConsumedTime += Time.deltaTime;
				if (secLeft > 0 && WaitForSeconds (1.0f)) 
				{ 
					secLeft--;
			}
				// sec mirrors secLeft so LateUpdate can check for zero.
				sec = secLeft;
			
			}
	}
	void LateUpdate()
	{
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0) 
		{
			StartCoroutine(Wait());
			// notFailOnTimer lets time run out without failing the level; Start always resets it
			// to false.
			if (sec == 0 && !notFailOnTimer) {
				GameController.isLevelFailed = true;
			}
		}

	}
	IEnumerator Wait()
	{
		yield return new WaitForEndOfFrame ();
	}
}
