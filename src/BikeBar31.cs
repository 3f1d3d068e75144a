/*
 * Runs a race level scored on smashed vehicles, with the on-screen count capped at 25. A bar fills
 * as the player nears the finish. Completion pays 3000, 1500, 500 or 50 as zero to three opponents
 * reach the finish first. Start fixes the full distance and marker path and speeds up one
 * opponent. Update redraws the bar each frame and writes the completion or failure text.
 */
using UnityEngine;

public class BikeBar31 : MonoBehaviour {
	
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
	
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = achievedTarget.GetComponent<UILabel> ();

		// Only the faster opponent gains 0.03, with ties going to opponent 0. After one is raised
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
		// Past 25 the label stops changing, but the failure message reports the live smash count.
		if (PlayerController.countSmashedVehicles <= 25) {
			achievedTargetLabel.text = PlayerController.countSmashedVehicles + string.Empty;
		}

		// With 600 at the start and 150 left, fill is (150 - 600) / (0 - 600) = 0.75. InverseLerp
		// clamps the result to 0..1.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// A count of 0 to 3 sets a nonzero cash, so the reward runs once. A count above 3 leaves
		// cash at 0 and repeats the block each frame.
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
			else if(opponentOutside == 3)
			{
				PlayerController.thisLevelCash = 50;
			}
			LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
		}
		
		// Failure text is set only when the player was not destroyed, with the clock check first.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have smashed only " + PlayerController.countSmashedVehicles + " vehicles.";
		}
	}
}
