/*
 * Runs the HUD for a timed close-overtake level. Each frame it shows ClosePass.countClosePass
 * against a fixed goal of 5, fills the bar by the share of the timer used, and slides an icon to
 * match. Three passes arm sec_display.notFailOnTimer and, once the timer reaches zero, raise
 * GameController.isLevelComplete. It then writes a completion text and a cash reward graded by
 * pass count, or a reason text on failure.
 */
using UnityEngine;

public class BikeBar2 : MonoBehaviour
{

	public GameObject bikeBar;                                   //bike bar

	public GameObject bike_show;                                 //bike show

	public GameObject target, achievedTarget;                    //for targets

  float for_bike_show = 0;

  UILabel targetLabel;                                        //target count UI
	UILabel achievedTargetLabel;                                //achievedtarget count UI


	UISprite uibike_barSprite;                                  

	float finishPointDistance;                                  

	GameObject player;                                          


	Vector3 bikeStartPoint;                                     

	Vector3 bikeEndPoint; 


  void Start ()
	{
    player = GameObject.FindGameObjectWithTag("Player");

    for_bike_show = 0;

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		targetLabel = target.GetComponent<UILabel>();                      
		achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

		targetLabel.text = " / "+5+"";                                    //target count "5"

		
		
	}
	

	void Update ()
	{
    if (uibike_barSprite) {
    // Counts above 5 are not shown, so the label stays at 5.
    if (ClosePass.countClosePass <= 5) {                                  //increment count after close pass happens
                achievedTargetLabel.text = "" + ClosePass.countClosePass + "";
		}
    
      // e.g. startSec 60 and totalConsumedTime 30 give a half-filled bar, with the icon midway
      // between its start and its mirrored end.
      uibike_barSprite.fillAmount = Mathf.InverseLerp (0f, sec_display.startSec, sec_display.totalConsumedTime);
      for_bike_show = uibike_barSprite.fillAmount;
      bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

      // This runs before the completion test below, so a level this script completes is rewarded
      // on the next frame; the <= 0 guard stops regrading once a positive tier is set.
      if (GameController.isLevelComplete && PlayerController.thisLevelCash <= 0)
			{
				LevelComplete.reasonText = "Race completed. You did "+ ClosePass.countClosePass+ " close overtakes";
				if (ClosePass.countClosePass >= 5)
				{
					PlayerController.thisLevelCash = 3000;
				}
				else if (ClosePass.countClosePass==4)
				{
					PlayerController.thisLevelCash = 1500;
				}
				else
				{
					PlayerController.thisLevelCash = 500;
				}
			}

		if (ClosePass.countClosePass >= 3 && sec_display.secLeft <= 0) {
			GameController.isLevelComplete = true;
		}

		if(ClosePass.countClosePass>=3){
			sec_display.notFailOnTimer=true;
		}

		// Only a failure where the player was not destroyed gets a reason here; secLeft at or
		// below zero marks the timer running out.
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer)
			{
				if (sec_display.secLeft <= 0)
				{
					LevelFailed.reasonText = "Out of time.You have only " + ClosePass.countClosePass + " close overtakes.";
				}
				else
				{
					LevelFailed.reasonText = "Try again";
				}
			}
    }
		
	}
}
