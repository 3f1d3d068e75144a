/*
 * Drives the HUD for a reach-the-finish level. Each frame it fills a bar sprite by how much of the
 * straight-line start distance to the finish the player has covered, and slides a marker icon
 * along the bar to match. Once the shared GameController.isLevelComplete flag is raised, it writes
 * the completion text and a cash reward, graded by seconds left on sec_display, into static fields
 * of LevelComplete and PlayerController.
 */
using UnityEngine;

public class BikeBar16 : MonoBehaviour
{

	public GameObject bikeBar;                                   //bike bar
	public GameObject finishPoint;                               //finish point

	public GameObject bike_show;                                 //bike show   

	public GameObject addedTime;        

  float for_bike_show = 0;
	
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

		finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		// The icon's end point mirrors its start across x = 0, so a start x of -200 gives an end x
		// of 200.
		bikeEndPoint.x = -bikeEndPoint.x;
	}
	

	void Update ()
	{
    if (uibike_barSprite) {
    
      // Maps the remaining distance onto 0..1 in reverse, so a start distance of 1000 with 250
      // left reads 0.75; InverseLerp clamps, so moving farther away than the start keeps it at 0.
      uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0f, Vector3.Distance (player.transform.position, finishPoint.transform.position));
      for_bike_show = uibike_barSprite.fillAmount;
      bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		if (GameController.isLevelComplete)
				{
					// Elapsed time is startSec minus secLeft, e.g. 60 and 48 give 12 seconds; this
					// block reruns every frame while complete, rewriting the same values.
					LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds";
					// The reward tiers follow secLeft, read here as the seconds still left on the
					// timer.
					if (sec_display.secLeft >= 10)
					{
						PlayerController.thisLevelCash = 3000;
					}
					else if (sec_display.secLeft >= 5 && sec_display.secLeft < 10)
					{
						PlayerController.thisLevelCash = 1500;
					}
					else
					{
						PlayerController.thisLevelCash = 500;
					}
				}
    }
		
	}
}
