/*
 * Tracks a close-overtake challenge. Two labels show ClosePass.countClosePass against a target of
 * 10. The bar fills by elapsed time from sec_display, and a marker moves along an x-mirrored path.
 * Reaching 8 overtakes sets sec_display.notFailOnTimer, and once time also runs out the level is
 * marked complete. Completion then sets the result text and a cash tier by overtake count.
 */
using UnityEngine;
public class BikeBar12 : MonoBehaviour {

    public GameObject bikeBar;
    public GameObject bike_show;
    public GameObject target;
    public GameObject achievedTarget;
    UILabel targetLabel;
    UILabel achievedTargetLabel;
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
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        bikeEndPoint.x = -bikeEndPoint.x;
        targetLabel = target.GetComponent<UILabel>();
        achievedTargetLabel = achievedTarget.GetComponent<UILabel>();
        // The target label reads " / 10". The achieved count goes on a separate label written in
        // Update.
        targetLabel.text = " / " + 10 + "";
	}
	void Update () {
        if(uibike_barSprite)
        {
            // Counts above 10 stop updating the label, so it never shows more than 10.
            if(ClosePass.countClosePass <= 10)
            {
                achievedTargetLabel.text = "" + ClosePass.countClosePass + "";
            }    
            // Fill is totalConsumedTime over startSec, clamped to 0..1.
            uibike_barSprite.fillAmount = Mathf.InverseLerp(0, sec_display.startSec, sec_display.totalConsumedTime);
            for_bike_show = uibike_barSprite.fillAmount;
            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

            if (GameController.isLevelComplete) 
            {
                LevelComplete.reasonText = "Race completed. You took  " + ClosePass.countClosePass + " close overtakes";
                // 10 or more overtakes pays 3000, exactly 9 pays 1500, and 8 or fewer pays 500.
                if(ClosePass.countClosePass >= 10)
                {
                    PlayerController.thisLevelCash = 3000;
                }
                else if(ClosePass.countClosePass == 9)
                {
                    PlayerController.thisLevelCash = 1500;
                }
                else 
                {
                    PlayerController.thisLevelCash = 500;
                }
            }
            // This check runs after the completion block, so a completion flagged here is first
            // reported on the next frame.
            if (ClosePass.countClosePass >= 8 && sec_display.secLeft <= 0 ) 
            {
                GameController.isLevelComplete = true;
            }
            // Once 8 overtakes are reached, the flag stays set for the rest of the run, because
            // nothing in this script clears it.
            if (ClosePass.countClosePass >= 8)
            {
                sec_display.notFailOnTimer = true;
            }
        }
	}
}
