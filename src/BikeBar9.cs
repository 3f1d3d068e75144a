/*
 * Fills a bar and moves a marker by elapsed race time from SecDisplayLevel9 rather than by
 * distance, and decides completion. When the countdown is over and at least 25 high-speed seconds
 * were survived, it flags the level complete and sets the text and cash from surviveSec.
 */
using UnityEngine;



public class BikeBar9 : MonoBehaviour 
{
	public GameObject bikeBar;
	public GameObject bike_show;

	float for_bike_show;

	private UISprite uibike_barSprite;
	private GameObject player;

	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;



	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;
	
	}

	// Update is called once per frame
	void Update () 
	{
		// Nothing runs until the sprite component has been found.
		if (uibike_barSprite) 
		{
			// Fill reaches 1 when totalConsumedTime equals startSec, e.g. 30 of 60 seconds gives
			// 0.5.
			uibike_barSprite.fillAmount = Mathf.InverseLerp(0.0f, SecDisplayLevel9.startSec, SecDisplayLevel9.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
			bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

			// Below 25 survived seconds, SecDisplayLevel9's LateUpdate fails the level instead, so
			// the two outcomes split at 25.
			if (SecDisplayLevel9.secLeft <= 0 && SecDisplayLevel9.surviveSec >= 25 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
		
			if (GameController.isLevelComplete)
			{
				LevelComplete.reasonText = "Race completed. You maintained high speed for  "+SecDisplayLevel9.surviveSec+" seconds";
				// The reward is 3000 for 41 or more survived seconds, 1500 for 31 to 40, and 500
				// for 30 or fewer, so 35 gives 1500.
				if (SecDisplayLevel9.surviveSec >= 41) {
					PlayerController.thisLevelCash = 3000;
				} else if (SecDisplayLevel9.surviveSec < 41 && SecDisplayLevel9.surviveSec > 30) {
					PlayerController.thisLevelCash = 1500;
				} else {
					PlayerController.thisLevelCash = 500;
				}
			}
		}
	}
}
