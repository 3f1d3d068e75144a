/*
 * Shows race progress by elapsed time from SecDisplayLevel13 and slides a marker between its start
 * and x-mirrored positions. When the countdown reaches zero with at least 60 seconds at high speed
 * counted in surviveSec, it marks the level complete. Completion then sets the result text and
 * chooses a cash tier from surviveSec.
 */
using UnityEngine;
public class BikeBar13 : MonoBehaviour {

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
            // The fill is totalConsumedTime over startSec, clamped. With startSec at 90 and 45
            // seconds consumed, it is 0.5.
            uibike_barSprite.fillAmount = Mathf.InverseLerp(0, SecDisplayLevel13.startSec, SecDisplayLevel13.totalConsumedTime);
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

            // SecDisplayLevel13.LateUpdate fails the level at zero time when surviveSec is under
            // 60, so the two checks divide that case at 60 seconds.
            if(SecDisplayLevel13.secLeft <= 0 && SecDisplayLevel13.surviveSec >= 60 && !GameController.isLevelComplete)
            {
                GameController.isLevelComplete = true;
            }
            if (GameController.isLevelComplete)
            {
                LevelComplete.reasonText = "Race completed. You maintained high speed for " + SecDisplayLevel13.surviveSec + " seconds";
                // 70 or more seconds pays 3000, 65 to 69 pays 1500, and 60 to 64 pays 500, since
                // completion here needs at least 60.
                if (SecDisplayLevel13.surviveSec >= 70)
                {
                    PlayerController.thisLevelCash = 3000;
                }
                else if(SecDisplayLevel13.surviveSec < 70 && SecDisplayLevel13.surviveSec >= 65)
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
