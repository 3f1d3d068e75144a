/*
 * Runs a race against two opponents with a close-pass counter capped on screen at five. A bar
 * fills as the player nears the finish. Completion pays by how many opponents reached the finish
 * first, falling to 50 for any count above two. Start measures the starting distance, caches the
 * marker path and speeds up one opponent. Update redraws everything each frame and writes the
 * LevelComplete or LevelFailed text.
 */
using UnityEngine;

public class BikeBar30 : MonoBehaviour {
	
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

		// With opponent 0 at 0.9 and opponent 1 at 1.0, the first check fails and the second
		// raises opponent 1 to 1.03. Only the faster one is ever raised.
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
		// Above five the label keeps its last written value, while the failure message reads the
		// live count.
		if (ClosePass.countClosePass <= 5) 
		{
			achievedTargetLabel.text = ClosePass.countClosePass + string.Empty;
		}

		// Fill is 0 at the starting distance and 1 at the finish, clamped, so the marker never
		// leaves its two cached points.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// The final else catches any count beyond 2 and pays 50, so this block always sets a
		// nonzero cash and runs once.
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
			else
			{
				PlayerController.thisLevelCash = 50;
			}
			LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
		}
		
		// A destroyed player gets no text here. Otherwise the clock at zero takes precedence over
		// the close-pass count.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have only " + ClosePass.countClosePass + " close overtakes.";
		}
	}
}
