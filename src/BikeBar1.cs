/*
 * Drives a progress bar and a marker icon from the player's remaining distance to a finish object.
 * Start records the starting distance and the marker's start position. Update recomputes the fill
 * every frame and slides the marker along a path mirrored across x = 0. Once GameController
 * reports completion or failure, it writes the result text and the cash reward using the countdown
 * values published by SecDisplayLevel1.
 */
using UnityEngine;

public class BikeBar1 : MonoBehaviour {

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
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        // Negating x sends the marker from where it was placed to the opposite side of x = 0. A
        // marker placed at x = 0 has identical end points and never moves.
        bikeEndPoint.x = -bikeEndPoint.x;
	}

	void Update () {
        if(uibike_barSprite)
        {
            // InverseLerp with reversed bounds maps the starting distance to 0 and zero distance
            // to 1, clamped. For example, 400 units at start with 100 left gives 0.75. If the
            // player starts on the finish, both bounds are 0 and the fill stays 0.
            uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance(player.transform.position, finishPoint.transform.position));
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

            if (GameController.isLevelComplete) {
                LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel1.startSec - SecDisplayLevel1.secLeft) + " seconds";
                // A secLeft of 10 or more pays 3000, 5 to 9 pays 1500, and anything lower,
                // including 0, pays 500.
                if (SecDisplayLevel1.secLeft >= 10) {
                    PlayerController.thisLevelCash = 3000;
                } else if (SecDisplayLevel1.secLeft >= 5 && SecDisplayLevel1.secLeft < 10) {
                    PlayerController.thisLevelCash = 1500;
                } else {
                    PlayerController.thisLevelCash = 500;
                }
            }

            // Failure text is written only when the player object was not destroyed. A timer at or
            // below 0 reads as out of time.
            if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
                if (SecDisplayLevel1.secLeft <= 0) {
                    LevelFailed.reasonText = "Out of time.";
                } else {
                    LevelFailed.reasonText = "Try again.";
                }
            }
        }
    }
}
