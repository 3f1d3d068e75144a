using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Countdown for timed levels; sec2 is the static copy other scripts read as the seconds remaining.
/// </summary>
public class sec_display : MonoBehaviour
{

	public static float totalConsumedTime;
	public static bool notFailOnTimer;
	public static int sec2;
	public int sec;

	public GameObject levelfailed;

	public static int sec3;

	private bool time_stop;
	private UILabel counttext;
	private float t;


	// Use this for initialization
	void Start()
	{
		time_stop = false;
		counttext = GetComponent<UILabel> ();
		sec2 = sec;
		sec3 = sec;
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
		counttext.text = sec2.ToString ("0");


			if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && sec3 > 0)
			{
				totalConsumedTime += Time.deltaTime;
				if (sec2 > 0 && WaitForSeconds (1.0f)) 
				{ 
					sec2--;
			}
				// sec mirrors sec2 so LateUpdate can check for zero.
				sec = sec2;
			
			}
	}
	void LateUpdate()
	{
		if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && sec3 > 0) 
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
