/*
 * Runs the level 38 HUD and results. It shows close-pass and smashed-vehicle counts against goals
 * of 15 and 35, fills a progress bar by how near the player is to the finish, and slides a bike
 * icon to match. It also writes the complete or failed text from shared static game state. Awake
 * captures the icon position and clears the labels, Start finds the tagged player, records the
 * starting distance and tunes opponent speeds, and Update then reads the counters and flags every
 * frame.
 */
using UnityEngine;

public class BikeBar38 : MonoBehaviour
{
	public GameObject bikeBar;
	public GameObject finishPoint;
	public GameObject bike_show;

	public GameObject achievedTarget;
	public GameObject target;

	public GameObject achievedTarget2;
	public GameObject target2;

	public GameObject[] opponents;

	UISprite uibike_barSprite;
	UISprite opponentBarSprite;

	private float finishPointDistance;

	GameObject player;
	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;

	OpponentController opponentScript;

	UILabel achievedTargetLabel;
	UILabel targetLabel;

	UILabel achievedTargetLabel2;
	UILabel targetLabel2;

	void Awake ()
	{
		// The icon travels between its scene position and the point mirrored across world x = 0;
		// an icon at x = -3 ends at x = 3.
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = achievedTarget.GetComponent<UILabel> ();
		achievedTargetLabel.text = string.Empty;

		achievedTargetLabel2 = achievedTarget2.GetComponent<UILabel> ();
		achievedTargetLabel2.text = string.Empty;
	}

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		uibike_barSprite = bikeBar.GetComponent<UISprite> ();

		// The distance at Start is the zero-progress reference; if the player is later farther
		// away than this, the bar clamps to 0.
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);

		// Exactly one opponent gains 0.03: the faster one, or opponent 0 on a tie. With both at
		// 1.0, opponent 0 becomes 1.03, and the second test, 1.0 >= 1.03, then fails. The
		// opponents array needs at least two entries here.
		if (opponents [0].GetComponent<OpponentController> ().max_speed >= opponents [1].GetComponent<OpponentController> ().max_speed) {
			opponents [0].GetComponent<OpponentController> ().max_speed = opponents [0].GetComponent<OpponentController> ().max_speed + 0.03f;
		}
		if (opponents [1].GetComponent<OpponentController> ().max_speed >= opponents [0].GetComponent<OpponentController> ().max_speed) {
			opponents [1].GetComponent<OpponentController> ().max_speed = opponents [1].GetComponent<OpponentController> ().max_speed + 0.03f;
		}

		targetLabel = target.GetComponent<UILabel> ();
		targetLabel.text = " / " + 15 + string.Empty;

		targetLabel2 = target2.GetComponent<UILabel> ();
		targetLabel2.text = " / " + 35 + string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once a count passes its goal, the label keeps the last value written here.
		if (ClosePass.countClosePass <= 15) {
			achievedTargetLabel.text = ClosePass.countClosePass + string.Empty;
		}
		if (PlayerController.countSmashedVehicles <= 35) {
			achievedTargetLabel2.text = PlayerController.countSmashedVehicles + string.Empty;
		}

		// InverseLerp runs from the start distance down to 0 and clamps the result, so starting
		// 400 away and now being 100 away gives 0.75.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		// The cash == 0 test stops this block once a reward is set. The prize drops with each
		// opponent already standing on the finish.
		if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {
			int oppCounts = 0;
			foreach (var opp in opponents) {
				if (opp.GetComponent<OpponentController> ().isOnFinishPoint) {
					oppCounts++;
				}
			}
			if (oppCounts == 0) {
				PlayerController.thisLevelCash = 3000;
			} else if (oppCounts == 1) {
				PlayerController.thisLevelCash = 1500;
			} else if (oppCounts == 2) {
				PlayerController.thisLevelCash = 500;
			} else if (oppCounts == 3) {
				PlayerController.thisLevelCash = 50;
			}
			// startSec is the starting seconds and secLeft the seconds left, so 60 - 42 gives "18
			// seconds".
			LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel38.startSec - SecDisplayLevel38.secLeft) + " seconds.";
		}
		// Level Failed Reasons
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			// Reached only when the failure did not come from the player being destroyed. At time
			// out, the first two branches name the single goal that fell short.
			if (SecDisplayLevel38.secLeft <= 0 && ClosePass.countClosePass < 15 && PlayerController.countSmashedVehicles >= 35) {
				LevelFailed.reasonText = "Out of time. You did " + ClosePass.countClosePass + " close passes only.";
				
			} else if (SecDisplayLevel38.secLeft <= 0 && ClosePass.countClosePass >= 15 && PlayerController.countSmashedVehicles < 35) {
				LevelFailed.reasonText = "Out of time. You smashed only " + PlayerController.countSmashedVehicles + " vehicles.";
			} else if (SecDisplayLevel38.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time";
			} else if (SecDisplayLevel38.secLeft > 0) {
				LevelFailed.reasonText = "Mission failed.";
			}
		}


	}
}
