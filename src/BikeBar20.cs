/*
 * Shows a race against the opponents array. Each frame the bar fills by the player's share of the
 * straight-line start distance to the finish, and the icon slides along the bar to match. Start
 * gives one of the first two opponents a small max_speed boost. Once
 * GameController.isLevelComplete is raised with no cash yet awarded, it grades the reward by how
 * many opponents are already on their finish point.
 */
using UnityEngine;

public class BikeBar20 : MonoBehaviour
{

	public GameObject bikeBar;                                  //bike bar
	public GameObject finishPoint;                          //finish point

	public GameObject bike_show;                                    //bike show

	public GameObject[] opponents;

	UISprite uibike_barSprite;                                  

	UISprite opponentBarSprite;

	float finishPointDistance;                                  

	GameObject player;                                          

	
	Vector3 bikeStartPoint;                                     

	Vector3 bikeEndPoint; 

	OpponentController opponentScript;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		// Only one of the first two gains 0.02: the faster, or index 0 on a tie. For example, 0.9
		// and 1.0 skip the first test and make opponent 1 reach 1.02. The array needs at least two
		// entries.
		if (opponents[0].GetComponent<OpponentController>().max_speed>=opponents[1].GetComponent<OpponentController>().max_speed)
		{
			opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed+0.02f;
		}

		if (opponents[1].GetComponent<OpponentController>().max_speed>=opponents[0].GetComponent<OpponentController>().max_speed)
		{
			opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed+0.02f;
		}
	}
	
	void Update ()
	{
		// e.g. a start distance of 1000 with 400 left reads 0.6; InverseLerp clamps the result to
		// 0..1.
		uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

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
			else{
				PlayerController.thisLevelCash=50;
			}
			LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft) + " seconds.";
		}
	}
}
