/*
 * Fills a bar and moves a marker by how much of the starting distance to the finish object the
 * player has covered. On completion it reports elapsed time and a cash tier from sec_display's
 * countdown. The distance taken in Start is the full-length reference, so the player's position at
 * that moment counts as zero progress.
 */
using UnityEngine;

public class BikeBar11 : MonoBehaviour {

    public GameObject bikeBar;
    public GameObject finishPoint;
    public GameObject bike_show;
    float for_bike_show;
    UISprite uibike_barSprite;
    float finishPointDistance;
    GameObject player;
    Vector3 bikeStartPoint;
    Vector3 bikeEndPoint;

    void Start () {
        player = GameObject.FindGameObjectWithTag ("Player");
        for_bike_show = 0f;
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        // This is read once. If the player starts farther away than this and moves away, the fill
        // clamps at 0 rather than going negative.
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        // The marker's end point is its start with x negated, so a marker at x = 0 stays put.
        bikeEndPoint.x = -bikeEndPoint.x;
	}

	void Update () {
        if(uibike_barSprite)
        {
            // Reversed bounds make shrinking distance raise the fill. 300 of 400 units remaining
            // gives 0.25.
            uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance(player.transform.position, finishPoint.transform.position));
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

            if (GameController.isLevelComplete) {
                // Elapsed seconds are startSec minus secLeft. With 60 and 12, the text reports 48
                // seconds.
                LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds";
                // sec_display.secLeft of 10 or more earns 3000, 5 to 9 earns 1500, and lower earns
                // 500.
                if (sec_display.secLeft >= 10) {
                    PlayerController.thisLevelCash = 3000;
                } else if (sec_display.secLeft >= 5 && sec_display.secLeft < 10) {
                    PlayerController.thisLevelCash = 1500;
                } else {
                    PlayerController.thisLevelCash = 500;
                }
            }
        }
	}
}
