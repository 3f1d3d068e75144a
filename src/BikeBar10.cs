/*
 * Shows race progress as elapsed time instead of distance. The bar fills as
 * SecDisplayLevel10.totalConsumedTime approaches startSec, and a marker slides between its start
 * position and its x-mirrored twin. When the countdown reaches zero with at least 40 seconds
 * counted in surviveSec, it marks the level complete. It then picks the completion text and a cash
 * tier from surviveSec.
 */
using UnityEngine;
public class BikeBar10 : MonoBehaviour {
    public GameObject bikeBar;
    public GameObject bike_show;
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
    }
	void Update()
    {
        if(uibike_barSprite)
        {
            // With startSec at 60 and 15 seconds consumed, the fill is 0.25. A startSec of 0
            // leaves the fill at 0.
            uibike_barSprite.fillAmount = Mathf.InverseLerp(0, SecDisplayLevel10.startSec, SecDisplayLevel10.totalConsumedTime);
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);
            // SecDisplayLevel10.LateUpdate fails the level when sec is 0 and surviveSec is under
            // 40, so the two checks split the zero-time case at 40 seconds.
            if (SecDisplayLevel10.secLeft <= 0 && SecDisplayLevel10.surviveSec >= 40 && !GameController.isLevelComplete)
            {
                GameController.isLevelComplete = true;
            }
            if (GameController.isLevelComplete)
            {
                LevelComplete.reasonText = "Race completed. You maintained high speed for " + SecDisplayLevel10.surviveSec + " seconds";
                // 90 or more seconds pays 3000, 60 to 89 pays 1500, and below 60 pays 500.
                if (SecDisplayLevel10.surviveSec >=90)
                {
                    PlayerController.thisLevelCash = 3000;
                }
                else if(SecDisplayLevel10.surviveSec < 90 && SecDisplayLevel10.surviveSec >= 60)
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
