/*
 * Runs a coin-collection challenge. Two labels show PlayerController.thisLevelCoins against a
 * target of 120. The bar fills with elapsed time from sec_display, and a marker slides between its
 * start and x-mirrored positions. Collecting 80 coins sets sec_display.notFailOnTimer and, once
 * time runs out, marks the level complete. The coin count then picks the result text and a cash
 * tier.
 */
using UnityEngine;

public class BikeBar15 : MonoBehaviour {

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
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        for_bike_show = 0f;
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        bikeEndPoint.x = -bikeEndPoint.x;
        targetLabel = target.GetComponent<UILabel>();
        achievedTargetLabel = achievedTarget.GetComponent<UILabel>();
        // Only the target label is set once. The achieved count is refreshed every frame in
        // Update.
        targetLabel.text = " / " + 120 + "";
    }

	void Update()
    {
        if(uibike_barSprite)
        {
            // Past 120 coins, the achieved label keeps the last value written.
            if(PlayerController.thisLevelCoins <= 120)
            {
                achievedTargetLabel.text = "" + PlayerController.thisLevelCoins + "";
            }     
            // Fill is totalConsumedTime over startSec, clamped to 0..1.
            uibike_barSprite.fillAmount = Mathf.InverseLerp(0, sec_display.startSec, sec_display.totalConsumedTime);
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

            // 80 coins is the first count that sets the flag. The flag is never cleared here.
            if (PlayerController.thisLevelCoins >= 80 && !sec_display.notFailOnTimer)
            {
                sec_display.notFailOnTimer = true;
            }

            // Completion needs both an expired timer and at least 80 coins. The isLevelComplete
            // test skips the write once the level is already complete.
            if ( sec_display.secLeft <= 0 && PlayerController.thisLevelCoins >= 80 && !GameController.isLevelComplete)
            {
                GameController.isLevelComplete = true;
            }

            if (GameController.isLevelComplete) 
            {
                LevelComplete.reasonText = "Race completed. You collected " + PlayerController.thisLevelCoins + " coins.";
                // 100 or more coins pays 3000, more than 90 but under 100 pays 1500, and 90 or
                // fewer pays 500. For example, 95 coins earns 1500.
                if(PlayerController.thisLevelCoins >= 100)
                {
                    PlayerController.thisLevelCash = 3000;
                }
                else if(PlayerController.thisLevelCoins < 100 && PlayerController.thisLevelCoins > 90)
                {
                    PlayerController.thisLevelCash = 1500;
                }
                else if (PlayerController.thisLevelCoins <= 90)
                {
                    PlayerController.thisLevelCash = 500;
                }
            }
        }
	}
}
