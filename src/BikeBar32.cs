/*
 * Shows race progress and a close-pass count capped on screen at ten for a level with opponents.
 * On completion it sets a cash reward of 3000, 1500, 500 or 50 as zero to three opponents reach
 * the finish first. Awake caches the marker path and label, and Start measures the starting
 * distance and speeds up one opponent. Update redraws the bar each frame and writes the
 * LevelComplete or LevelFailed text.
 */
using UnityEngine;

public class BikeBar32 : MonoBehaviour {
	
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

	/// <summary>
	/// Caching in Awake means the marker's path and label are ready before any Start method runs.
	/// </summary>
	void Awake ()
	{
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

	}

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);

		// Raises only the faster opponent, or opponent 0 on a tie. After the first raise, opponent
		// 0 is strictly ahead, so the second check fails.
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
		// Above ten the label keeps its last written value, while the failure message reads the
		// live count.
		if (ClosePass.countClosePass <= 10) 
		{
			achievedTargetLabel.text = ClosePass.countClosePass + string.Empty;
		}

		// Fill is 0 at the starting distance and 1 at the finish, and the marker moves to the
		// matching point between its start and its mirrored end.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
		
		// Counts from 0 to 3 set a nonzero cash and stop this block from running again. Four or
		// more finished opponents leave it at 0.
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
		
		// A destroyed player gets no text here. Otherwise the clock at zero takes precedence over
		// the close-pass message.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time.";
			} else
				LevelFailed.reasonText = "You have only " + ClosePass.countClosePass + " close overtakes.";
		}
	}
}
