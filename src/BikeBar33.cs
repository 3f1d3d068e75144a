/*
 * Drives a level HUD from shared statics: a coin count, a bar filled by how near the tagged Player
 * is to the finish point, and a bike icon that slides with that fill. Start records the starting
 * distance and speeds up one opponent. Update reads PlayerController, GameController and
 * sec_display each frame to set the finish prize and the result message.
 */
using UnityEngine;

public class BikeBar33 : MonoBehaviour
{

    public GameObject bikeBar;
    public GameObject finishPoint;
    public GameObject bike_show;
    public GameObject achievedTarget;
    public GameObject[] opponents;

    private UISprite uibike_barSprite;
    private UISprite opponentBarSprite;
    private float finishPointDistance;
    private GameObject player;
    private Vector3 bikeStartPoint;
    private Vector3 bikeEndPoint;
    private OpponentController opponentScript;

    private UILabel collectedCoins;


    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        // The end point mirrors the start across world x = 0, so an icon starting at x = -3 ends
        // at x = 3.
        bikeEndPoint.x = -bikeEndPoint.x;

        collectedCoins = achievedTarget.GetComponent<UILabel>();
    

         
         // With the next test, only one opponent gains 0.03: the faster one, or opponent 0 on a
         // tie, because the second test sees the raised speed. Speeds of 1.0 and 1.0 become 1.03
         // and 1.0.
         if(opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) {
              opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
         }
        
        if(opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) {
            opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed + 0.03f;
        }

    }

    void Update()
    {
        // Above 40 the label stops updating and keeps its last value.
        if(PlayerController.thisLevelCoins <= 40) {
                 collectedCoins.text = PlayerController.thisLevelCoins + "";
        }


        // The start distance maps to 0 and zero distance maps to 1, clamped: 400 at start and 100
        // now gives 0.75.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

        bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);


        // Once any prize branch sets a nonzero cash, later frames skip this block.
        if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {

            int countComplete = 0;
            
            foreach (GameObject opponent in opponents) {
                if(opponent.GetComponent <OpponentController>().isOnFinishPoint) {
                   
                    countComplete++;
                }
            }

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
            // startSec is the starting time and secLeft the time left, so a 60 s timer ending at 18
            // gives 42 seconds.
            LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
        }


        // While isDestroyPlayer is set, LevelFailed.reasonText is left to other code.
        if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {

            if (sec_display.secLeft <= 0) {
                LevelFailed.reasonText = "Out of time.";
            }
            else  {
                LevelFailed.reasonText = "You have collected only " + PlayerController.thisLevelCoins + " coins."; 
            }
            
        }


        
        
    }

}
