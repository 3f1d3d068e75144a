/*
 * Runs a race in which smashed vehicles are tracked. Each frame it shows
 * PlayerController.countSmashedVehicles, fills the bar by the player's share of the straight-line
 * start distance to the finish, and slides the icon to match. Start adds 0.02 to the first
 * opponent's max_speed. On completion with no cash yet set, the reward depends on how many
 * opponents already reached their finish point; a failure where the player was not destroyed gets
 * a reason naming the time-out or the smash count.
 */
using UnityEngine;

public class BikeBar23 : MonoBehaviour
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

	UILabel achievedTargetLabel;                                     

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;
		
		achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

		// Only index 0 is boosted, so the array needs at least one entry.
		opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed+0.02f;
	}
	
	void Update ()
	{

		// Above 20 smashed vehicles the label keeps its last shown value.
		if (PlayerController.countSmashedVehicles <= 20)                         
        {
			achievedTargetLabel.text = "" + PlayerController.countSmashedVehicles + "";
        }

        // e.g. a start distance of 1200 with 300 left reads 0.75; InverseLerp clamps the result to
        // 0..1.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		if (GameController.isLevelComplete && PlayerController.thisLevelCash==0)
		{
			int cnt=0;
			foreach(GameObject opps in opponents){
				if(opps.GetComponent<OpponentController>().isOnFinishPoint){
					cnt++;
				}
			}
			// No finished opponents gives 3000 and one gives 1500.
			if(cnt==0){
				PlayerController.thisLevelCash=3000;
			}
			else if(cnt==1){
				PlayerController.thisLevelCash =1500;
			}
			LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft) + " seconds.";
			
		}
		
		// Only a failure where the player was not destroyed gets a reason here; secLeft at or
		// below zero marks the timer running out.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer)
		{
			if (sec_display.secLeft <= 0)
			{
				LevelFailed.reasonText = "Out of time.";
			}
			else
			{
				LevelFailed.reasonText = "You have smashed only "+PlayerController.countSmashedVehicles+" vehicles.";
			}
		}
	}
}
