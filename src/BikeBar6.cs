/*
 * Runs a vehicle-smashing level HUD. The bar and bike icon track elapsed time from sec_display.
 * The static smashedVehicles counter, reset in Start and shown against 25, decides completion and
 * reward.
 */
using UnityEngine;

public class BikeBar6 : MonoBehaviour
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

	/// <summary>
	/// The counter is static, so it can be raised without a reference to this component. Start
	/// resets it to 0 each time the scene loads.
	/// </summary>
	public static int smashedVehicles;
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
		targetLabel.text = " / " + 25 + string.Empty;
		smashedVehicles = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (uibike_barSprite) {
			if (smashedVehicles <= 25) {
				achievedTargetLabel.text = smashedVehicles + string.Empty;
			}

			uibike_barSprite.fillAmount = Mathf.InverseLerp (0, sec_display.startSec, sec_display.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
			
			bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

			// Strictly more than 10 is needed; at exactly 10, neither the flag nor completion is
			// set.
			if (smashedVehicles > 10 && !sec_display.notFailOnTimer) {
				sec_display.notFailOnTimer = true;
			}

			if (sec_display.secLeft <= 0 && smashedVehicles > 10 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
			if (GameController.isLevelComplete) {
				LevelComplete.reasonText = "Race completed. You smashed " + smashedVehicles + " vehicles.";
				// 11 to 15 smashes pay 500, 16 to 20 pay 1500, and 21 or more pay 3000.
				if (smashedVehicles > 20) {
					PlayerController.thisLevelCash = 3000;
				} else if (smashedVehicles <= 20 && smashedVehicles > 15) {
					PlayerController.thisLevelCash = 1500;
				} else if (smashedVehicles <= 15 && smashedVehicles > 10) {
					PlayerController.thisLevelCash = 500;
				}
			}
			
		}
		
	}
}
