using UnityEngine;

/// <summary>
/// Coin level: at least 80 coins when the time runs out completes the race.
/// </summary>
public class BikeBar5 : MonoBehaviour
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
		targetLabel.text = " / " + 100 + string.Empty;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (uibike_barSprite) {
			// The label stops at 100, which matches the target text.
			if (PlayerController.thisLevelCoins <= 100) {
				achievedTargetLabel.text = PlayerController.thisLevelCoins + string.Empty;
			}

			uibike_barSprite.fillAmount = Mathf.InverseLerp (0, sec_display.startSec, sec_display.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
			
			bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
			// The threshold is at least 80 coins, the goal the level shows.
			if (PlayerController.thisLevelCoins >= 80 && !sec_display.notFailOnTimer) {
				sec_display.notFailOnTimer = true;
			}

			if (sec_display.secLeft <= 0 && PlayerController.thisLevelCoins >= 80 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
			if (GameController.isLevelComplete) {
				LevelComplete.reasonText = "Race Completed. You collected " + PlayerController.thisLevelCoins + " coins.";
				// 100 or more gives 3000, 91 to 99 gives 1500 and 80 to 90 gives 500.
				if (PlayerController.thisLevelCoins >= 100) {
					PlayerController.thisLevelCash = 3000;
				} else if (PlayerController.thisLevelCoins < 100 && PlayerController.thisLevelCoins > 90) {
					PlayerController.thisLevelCash = 1500;
				} else if (PlayerController.thisLevelCoins <= 90) {
					PlayerController.thisLevelCash = 500;
				}
			}
			
		}
		
	}
}
