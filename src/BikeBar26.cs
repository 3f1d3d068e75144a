/*
 * Runs a race against two opponents. A bar fills as the player nears the finish, and a label
 * counts close passes up to five. On completion, the cash reward drops with each opponent already
 * at the finish. Start measures the full distance, caches the marker path and speeds up one
 * opponent. Update then redraws the bar each frame and writes the result texts into LevelComplete
 * and LevelFailed.
 */
using UnityEngine;

public class BikeBar26 : MonoBehaviour {
	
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

		achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

		// The two checks together raise only the faster opponent. If both are at 1.0, opponent 0
		// becomes 1.03, and the second check (1.0 >= 1.03) fails, so ties go to opponent 0.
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
		// Past five the label keeps the last value written here, while the failure text below
		// still reads the live count.
		if (ClosePass.countClosePass <= 5) 
		{
			achievedTargetLabel.text = ClosePass.countClosePass + string.Empty;
		}

		// Fill runs from 0 at the player's starting distance to 1 at the finish, clamped to that
		// range, and the marker moves in step with it.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// Every count from 0 to 2 sets a nonzero cash, so with two opponents this runs once after
		// completion. Three finished opponents would leave cash at 0.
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
		
		// No text is set for a destroyed player. Otherwise the clock at zero takes precedence over
		// the close-pass message.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have only " + ClosePass.countClosePass + " close overtakes.";
		}
	}
}
