/*
 * Shows a race against the opponents array. Each frame the bar fills by the player's share of the
 * straight-line start distance to the finish, and the icon slides to match. Start speeds up one of
 * the first two opponents. When GameController.isLevelComplete is raised while
 * PlayerController.thisLevelCash is still zero, it counts the opponents already on their finish
 * point and grades the cash by that count.
 */
using UnityEngine;

public class BikeBar19 : MonoBehaviour
{

	public GameObject bikeBar;                                  
	public GameObject finishPoint;                             

	public GameObject bike_show;                                   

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

		// Exactly one of the first two opponents gains 0.02 max_speed: the faster one, or index 0
		// on a tie. For example, 1.0 and 1.0 become 1.02 and 1.0, so the second test then fails.
		// The array needs at least two entries.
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
		uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		// The zero-cash test limits grading to one frame whenever a tier is set, since every tier
		// is nonzero.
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
	}
}
