/*
 * Shows race progress and a close-pass count for a level with two opponents, then sets the reward
 * and result texts. Awake caches the marker path and label before any Start runs. Start measures
 * the player's starting distance to the finish and speeds up one opponent. Update redraws the bar,
 * marker and counter every frame and, once the level ends, fills the LevelComplete or LevelFailed
 * text.
 */
using UnityEngine;

public class BikeBar28 : MonoBehaviour {
	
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
	private UILabel achievedTargetLabel;

	void Awake ()
	{
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		// Negating x mirrors the marker's end across x = 0, so a fill of 0.5 puts the marker at x
		// = 0.
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

	}

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		// This fixed distance is the bar's zero point. If the player starts on the finish, it is
		// 0, and InverseLerp with equal ends returns 0, so the bar stays empty.
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);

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
		// Above ten the label stops updating and keeps the last value it was given.
		if (ClosePass.countClosePass <= 10) 
		{
			achievedTargetLabel.text = ClosePass.countClosePass + string.Empty;
		}

		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// The fewest opponents at the finish pays most. Setting a nonzero cash stops this block
		// from running again on later frames.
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
		
		// Failure text is written only when the player was not destroyed, and the clock check
		// comes first.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have only " + ClosePass.countClosePass + " close overtakes.";
		}
	}
}
