/*
 * Runs a fuel-collection level HUD where progress is time, not distance. The bar and bike icon
 * advance with sec_display's consumed time. The fuel count from InstantiateFuelBottle is shown
 * against a goal of 6 and decides completion and reward.
 */
using UnityEngine;

public class BikeBar4 : MonoBehaviour
{
	public GameObject bikeBar;

	public GameObject bike_show;
	public GameObject target;
	public GameObject achievedTarget;


	UILabel targetLabel;
	UILabel achievedTargetLabel;

	float for_bike_show;
	UISprite uibike_barSprite;
	GameObject player;
	Vector3 bikeStartPoint;
	Vector3 bikeEndPoint;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		targetLabel = target.GetComponent<UILabel> ();
		achievedTargetLabel = achievedTarget.GetComponent<UILabel> ();
		targetLabel.text = " / " + 6 + string.Empty;
		achievedTargetLabel.text = string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (uibike_barSprite) {
			if (InstantiateFuelBottle.collectedFuels <= 6) {
				// The label stops updating once the count passes 6.
				achievedTargetLabel.text = InstantiateFuelBottle.collectedFuels + string.Empty;
			}

			// With startSec = 60 and 30 seconds used, the fill is 0.5.
			uibike_barSprite.fillAmount = Mathf.InverseLerp (0, sec_display.startSec, sec_display.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
			
			bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

			// At 4 bottles the shared notFailOnTimer flag is raised. If time then runs out with 4
			// or more, this class itself marks the level complete.
			if (InstantiateFuelBottle.collectedFuels >= 4 && !sec_display.notFailOnTimer) {
				sec_display.notFailOnTimer = true;
			}
			if (sec_display.secLeft <= 0 && InstantiateFuelBottle.collectedFuels >= 4 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
			if (GameController.isLevelComplete) {
				LevelComplete.reasonText = "Race completed. You collected " + InstantiateFuelBottle.collectedFuels + " fuel bottles.";
				// Six or more bottles pay 3000, exactly 5 pay 1500 and exactly 4 pay 500. The
				// reward and text are reassigned every frame while the level is complete.
				if (InstantiateFuelBottle.collectedFuels >= 6) {
					PlayerController.thisLevelCash = 3000;
				} else if (InstantiateFuelBottle.collectedFuels == 5) {
					PlayerController.thisLevelCash = 1500;
				} else if (InstantiateFuelBottle.collectedFuels == 4) {
					PlayerController.thisLevelCash = 500;
				}
			}
			
		}
		
	}
}
