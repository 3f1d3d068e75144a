/*
 * Runs a race level scored on smashed vehicles. A bar fills as the player nears the finish, and a
 * label shows the smash count up to 30. Completion pays less for each opponent already at the
 * finish. Start fixes the full distance and marker path and speeds up one opponent. Update redraws
 * the bar every frame and writes the texts that LevelComplete and LevelFailed show.
 */
using UnityEngine;

public class BikeBar27 : MonoBehaviour {
	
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

		// Only the faster opponent gains 0.03, with ties going to opponent 0. After the first
		// raise, opponent 0 is strictly ahead, so the second check fails.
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
		// Above 30 the label stops changing and keeps its last written value, but the failure text
		// still reports the live count.
		if (PlayerController.countSmashedVehicles <= 30) {
			achievedTargetLabel.text = PlayerController.countSmashedVehicles + string.Empty;
		}

		// With 1000 units at the start and 250 left, fill is (250 - 1000) / (0 - 1000) = 0.75, and
		// the marker sits three quarters along its path.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// Cash at 0 means no reward has been set yet. Any count from 0 to 2 sets one, so the
		// reward and time text are written once.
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
		
		// A destroyed player gets no text here. Otherwise the clock at zero takes precedence over
		// the smash-count message.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have smashed only " + PlayerController.countSmashedVehicles + " vehicles.";
		}
	}
}
