/*
 * Drives a race level's progress bar from the player's remaining distance to the finish. Once the
 * level is complete, it sets the cash reward from how many opponents reached the finish first.
 * Awake caches the marker's path and clears the label, and Start measures the full distance.
 * Update then redraws the bar every frame and writes the result texts that LevelComplete and
 * LevelFailed show.
 */
using UnityEngine;

public class BikeBar25 : MonoBehaviour {
	
	public GameObject bikeBar;
	public GameObject finishPoint;
	public GameObject bike_show;
	public GameObject achievedTarget;
	public GameObject[] opponents;

	private UISprite uibike_barSprite;
	private UISprite opponentBarSprite;
	/// <summary>
	/// Measured once in Start, this distance is the empty end of the bar, so the player's spawn
	/// position decides what counts as zero progress.
	/// </summary>
	private float finishPointDistance;
	private GameObject player;
	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;
	private OpponentController opponentScript;
	private UILabel collectedCoins;
	
	void Awake () {
		
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		// The end point mirrors the start across x = 0, so a marker starting at x = -300 ends at x
		// = 300.
		bikeEndPoint.x = -bikeEndPoint.x;

		collectedCoins = achievedTarget.GetComponent<UILabel> ();
		collectedCoins.text = string.Empty;
	}

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);

		opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.02f;
	}
	
	void Update ()
	{
		
		// Fill is 0 at the starting distance and 1 at the finish. With 800 at start and 200 left,
		// (200 - 800) / (0 - 800) = 0.75. InverseLerp clamps, so falling back past the start stays
		// at 0.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// The zero-cash check lets this block set the reward only once. A count above 1 sets no
		// cash, so it is checked again on the next frame.
		if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) 
		{
			int opponentOutside = 0;
			foreach (GameObject thisOpponent in opponents) 
			{
				if(thisOpponent.GetComponent<OpponentController>().isOnFinishPoint)
				{
					opponentOutside++;
				}
			}
			if(opponentOutside == 0)
			{
				PlayerController.thisLevelCash = 3000;
				// startSec is the starting time and secLeft the time left, so with 60 and 42 this
				// shows 18 seconds.
				LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel25.startSec - SecDisplayLevel25.secLeft) + " seconds.";
			}
			else if(opponentOutside == 1)
			{
				PlayerController.thisLevelCash = 1500;
				LevelComplete.reasonText = "Complete the race before your opponent.";
			}
		}

		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (SecDisplayLevel25.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "Out of time";
		}
	}
}
