/*
 * Runs a race against the opponents array in which coins are also shown. Each frame it displays
 * PlayerController.thisLevelCoins, fills the bar by the player's share of the straight-line start
 * distance to the finish, and slides the icon to match. Start boosts one of the first two
 * opponents by 0.03 max_speed. On completion with no cash yet set, it grades the reward by how
 * many opponents finished first; on a failure where the player was not destroyed, it writes a
 * reason text.
 */
using UnityEngine;

public class BikeBar21 : MonoBehaviour
{

	public GameObject bikeBar;                                  //bike bar
	public GameObject finishPoint;                                  //finish point

	public GameObject bike_show;                                    //bike show

	public GameObject achievedTarget;
	public GameObject[] opponents;

	UISprite uibike_barSprite;                                  

	UISprite opponentBarSprite;

	float finishPointDistance;                                  

	GameObject player;                                          

	Vector3 bikeStartPoint;                                     

	Vector3 bikeEndPoint; 

	OpponentController opponentScript;

	UILabel collectedCoins;                                     

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;
		
		collectedCoins = achievedTarget.GetComponent<UILabel>();

		// The faster of the first two, or index 0 on a tie, gets the boost. For example, 1.0 and
		// 1.1 leave index 0 alone and raise index 1 to 1.13, after which the second test cannot
		// also pass. The array needs at least two entries.
		if (opponents[0].GetComponent<OpponentController>().max_speed>=opponents[1].GetComponent<OpponentController>().max_speed)
		{
			opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed+0.03f;
		}

		if (opponents[1].GetComponent<OpponentController>().max_speed>=opponents[0].GetComponent<OpponentController>().max_speed)
		{
			opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed+0.03f;
		}
	}
	
	void Update ()
	{

		// Above 30 coins the label stops updating and keeps its last shown value.
		if (PlayerController.thisLevelCoins <= 30)
		{
			collectedCoins.text = "" + PlayerController.thisLevelCoins + "";
		}

		// e.g. a start distance of 800 with 200 left reads 0.75; InverseLerp clamps the result to
		// 0..1.
		uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		// The zero-cash guard makes this grading run once when 0, 1 or 2 opponents have finished,
		// since those tiers set nonzero cash.
		if (GameController.isLevelComplete && PlayerController.thisLevelCash==0)
		{

			int cnt=0;
			foreach(GameObject opponent in opponents){
				if(opponent.GetComponent<OpponentController>().isOnFinishPoint){
					cnt++;
				}
			}
			if(cnt==0){
				PlayerController.thisLevelCash=3000;
			}
			else if(cnt==1){
				PlayerController.thisLevelCash =1500;
			}
			else if(cnt==2){
				PlayerController.thisLevelCash=500;
			}
			LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft) + " seconds.";

		}

		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer)
		{
			// secLeft at or below zero means the timer ran out; otherwise the coin goal was missed.
			if (sec_display.secLeft <= 0)
			{
				LevelFailed.reasonText = "Out of time.";
			}
			else
			{
				LevelFailed.reasonText = "You have collected only " + PlayerController.thisLevelCoins + " coins.";
			}
		}
	}
}
