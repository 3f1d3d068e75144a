/*
 * Draws race progress toward the finish for a level with two opponents. On completion it pays
 * 3000, 1500 or 500, depending on how many opponents arrived first. Awake caches the marker path
 * and label. Start measures the starting distance, clears the label and speeds up one opponent.
 * Update redraws the bar each frame and writes the completion time or failure text.
 */
using UnityEngine;

public class BikeBar29 : MonoBehaviour {
	
	public GameObject bikeBar;
	public GameObject finishPoint;
	public GameObject bike_show;
	public GameObject achievedTarget;
	public GameObject[] opponents;

	private UISprite uibike_barSprite;
	private UISprite opponentBarSprite;
	private float finishPointDistance;
	private GameObject player;
	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;
	private OpponentController opponentScript;
	private UILabel collectedCoins;

	void Awake ()
	{
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		collectedCoins = achievedTarget.GetComponent<UILabel>();

	}

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);
		// The label is cleared here and not written again by this class.
		collectedCoins.text = string.Empty;

		// Raises only whichever opponent is faster, with opponent 0 on a tie. Once one is raised
		// it is strictly ahead, so the other check fails.
		if (opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) 
		{
			opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
		} 
		
		if (opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) 
		{
			opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed  + 0.03f;
		}
	}
	
	void Update ()
	{
		
		// Fill goes from 0 at the starting distance to 1 at the finish, clamped, and the marker
		// follows it between its two cached points.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// Cash at 0 means no reward yet. With two opponents, any count from 0 to 2 sets one, so
		// this runs once after completion.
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
			}
			else if(opponentOutside == 1)
			{
				PlayerController.thisLevelCash = 1500;
			}
			else if(opponentOutside == 2)
			{
				PlayerController.thisLevelCash = 500;
			}
			LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
		}
		
		// Failure text is only set when the player was not destroyed.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "Out of time.";
		}
	}
}
