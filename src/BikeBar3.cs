/*
 * Turns elapsed time into a progress bar and decides the level from the seconds spent at speed, as
 * counted by SecDisplayLevel3. When the clock runs out with at least 40 such seconds, Update marks
 * the level complete. SecDisplayLevel3.LateUpdate fails the level below 40, so one of the two
 * outcomes is reached.
 */
using UnityEngine;

public class BikeBar3 : MonoBehaviour {

	public GameObject bikeBar;
	public GameObject bike_show;
	
	private float for_bike_show;
	private UISprite uibike_barSprite;
	private GameObject player;
	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;

	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		for_bike_show = 0;
		uibike_barSprite = bikeBar.GetComponent<UISprite>();
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

	}

	// Update is called once per frame
	void Update () 
	{
		// Unity's object check makes all of this frame's work depend on the sprite still existing.
		if(uibike_barSprite)
		{
			// Fill tracks time used rather than distance: 45 of 60 seconds gives 0.75.
			uibike_barSprite.fillAmount = Mathf.InverseLerp (0, SecDisplayLevel3.startSec, SecDisplayLevel3.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
			bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint , uibike_barSprite.fillAmount);
			
			if (SecDisplayLevel3.secLeft <= 0 && SecDisplayLevel3.surviveSec >= 40 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
			// Without a cash guard, this runs every frame after completion and rewrites the same
			// reward. 57 seconds pays 3000, 52 pays 1500, and lower counts pay 500.
			if (GameController.isLevelComplete) 
			{
				LevelComplete.reasonText = "Race completed. You maintained high speed for " + SecDisplayLevel3.surviveSec + " seconds";
				if (SecDisplayLevel3.surviveSec >= 55) 
				{
					PlayerController.thisLevelCash = 3000;
				} else if (SecDisplayLevel3.surviveSec < 55 && SecDisplayLevel3.surviveSec >= 50) 
				{
					PlayerController.thisLevelCash = 1500;
				}else 
				{
					PlayerController.thisLevelCash = 500;
				}
			}
			if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
				if (SecDisplayLevel3.secLeft <= 0) {
					LevelFailed.reasonText = "Out of time.";
				} else
					LevelFailed.reasonText = "Try again.";
			}
		}
	}
}
