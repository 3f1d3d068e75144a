/*
 * Drives the HUD for a level that needs 80 coins and 30 seconds at 100 km/h: a coin count, a bar
 * and bike icon that follow the tagged Player toward the finish point, and the result text. Awake
 * prepares the icon path and coin label, and Start measures the starting distance. Update
 * refreshes the display and reads SecDisplayLevel36's statics for the prize and the failure
 * reason.
 */
using UnityEngine;

public class BikeBar36 : MonoBehaviour
{

    public GameObject bikeBar;
    public GameObject finishPoint;
    public GameObject bike_show;
    public GameObject achievedTarget;
    public GameObject target;
    public GameObject[] opponents;

    private UISprite uibike_barSprite;
    private UISprite opponentBarSprite;
    private float finishPointDistance;
    private GameObject player;
    private Vector3 bikeStartPoint;
    private Vector3 bikeEndPoint;
    private OpponentController opponentScript;

    private UILabel collectedCoins;

    private UILabel targetLabel;
    private void Awake()
    {
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        // The negated x gives the icon's finish position, a mirror across world x = 0.
        bikeEndPoint.x = -bikeEndPoint.x;

        collectedCoins = achievedTarget.GetComponent<UILabel>();

        collectedCoins.text = string.Empty;
    }

    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

         
         // One opponent gains 0.03: the faster one, or opponent 0 when equal, because the second
         // test runs after the first raise.
         if(opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) {
              opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
         }
        if(opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) {
            opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed + 0.03f;
        }

        targetLabel = target.GetComponent<UILabel>();

        targetLabel.text = " / " + 80 + "";

    }

    void Update()
    {
        // Coin values above 80 are not shown, and the label keeps its last value.
        if(PlayerController.thisLevelCoins <= 80) {
                 collectedCoins.text = PlayerController.thisLevelCoins + "";
        }

        // 0 at the starting distance and 1 at the finish; for example, 800 at start and 200 now
        // gives 0.75.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

        bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);


        if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {

            int countComplete = 0;
            
            foreach (GameObject opponent in opponents) {
                if(opponent.GetComponent <OpponentController>().isOnFinishPoint) {
                    countComplete++;
                }
            }

            // Zero to three opponents already finished give 3000, 1500, 500 or 50; any nonzero
            // prize stops this block on later frames.
            if(countComplete==0) {
                PlayerController.thisLevelCash = 3000;
            }
            else if(countComplete==1) {
                PlayerController.thisLevelCash = 1500;
            }
            else if(countComplete==2) {
                PlayerController.thisLevelCash = 500;
            }
           
            else if(countComplete==3) {
                PlayerController.thisLevelCash = 50;
            }
            // secLeft is frozen at this point: a start of 90 with 27 left reports 63 seconds.
            LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel36.startSec - SecDisplayLevel36.secLeft) + " seconds.";
        }


        if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {

            // When time is up and only one target was missed, the message names that target: 60
            // coins with surviveSec at 35 reports 60 coins.
            if (SecDisplayLevel36.secLeft <= 0 && PlayerController.thisLevelCoins < 80 && SecDisplayLevel36.surviveSec >= 30) {
                LevelFailed.reasonText = "Out of time. You got " + PlayerController.thisLevelCoins + " coins only.";
             }
             else if (SecDisplayLevel36.secLeft <= 0 && PlayerController.thisLevelCoins >= 80 && SecDisplayLevel36.surviveSec < 30) {
                LevelFailed.reasonText = "Out of time. You maitained 100 kmph for " + SecDisplayLevel36.surviveSec + " seconds only.";
             }

            else if (SecDisplayLevel36.secLeft <= 0) {
                // Missing both targets, or meeting both, ends here.
                LevelFailed.reasonText = "Out of time";
            }
           
            else if (SecDisplayLevel36.secLeft > 0 ) {
                // A failure before time runs out gets the general text.
                LevelFailed.reasonText = "Mission failed.";
            }
            
        }
    }

}
