/*
 * Shows the close-pass count against 5, a progress bar and bike icon that follow the tagged Player
 * toward the finish point, and the complete or failed message. Awake fixes the icon path and
 * blanks the count label. Start measures the starting distance, adjusts one opponent and writes
 * the target. Update reads ClosePass.countClosePass, PlayerController, GameController and
 * SecDisplayLevel37 every frame.
 */
using UnityEngine;

/// <summary>
/// HUD for a level whose target is 5 close passes plus 30 seconds at 100 km/h; this level counts
/// close passes, not coins.
/// </summary>
public class BikeBar37 : MonoBehaviour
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

    private UILabel achievedTargetLabel;

    private UILabel targetLabel;

    private void Awake()
    {
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        // The icon ends at the mirror of its start across world x = 0.
        bikeEndPoint.x = -bikeEndPoint.x;

        achievedTargetLabel = achievedTarget.GetComponent<UILabel>();

        achievedTargetLabel.text = string.Empty;
    }

    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

         
         // Only one opponent gains 0.03: the faster one, or opponent 0 on a tie, because the
         // second comparison sees the raised speed. Speeds of 1.2 and 1.1 become 1.23 and 1.1.
         if(opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) {
              opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
         }
        
        if(opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) {
            opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed + 0.03f;
        }

        targetLabel = target.GetComponent<UILabel>();
        // Writes " / 5" beside the count.
        targetLabel.text = " / " + 5 + "";
        
    }

    void Update()
    {
        // Counts above 5 are not written, so the label keeps its last value.
        if(ClosePass.countClosePass <= 5) {
                 achievedTargetLabel.text = ClosePass.countClosePass + "";
        }
        

        // The distance left is mapped onto 0..1: 500 at start and 125 now gives 0.75.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

        bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);



        // Cash left at 0 means the prize is unpaid; once it is set, later frames skip this block.
        if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {

            int countComplete = 0;
            
            foreach (GameObject opponent in opponents) {
                if(opponent.GetComponent <OpponentController>().isOnFinishPoint) {
                    countComplete++;
                }
            }

            // Fewer opponents already on their finish point means a bigger prize.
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
            // secLeft no longer changes once the level is complete, so the seconds shown stay
            // fixed.
            LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel37.startSec - SecDisplayLevel37.secLeft) + " seconds.";
        }


        // Runs every frame while the level is failed and overwrites SecDisplayLevel37's "Out of
        // time." with a more specific reason.
        if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {

             
            // Missing both targets gives the general message.
            if (SecDisplayLevel37.secLeft <= 0 && ClosePass.countClosePass < 5 && SecDisplayLevel37.surviveSec >= 30) {
                LevelFailed.reasonText = "Out of time. You did " + ClosePass.countClosePass + " close passes only.";
             }
             else if (SecDisplayLevel37.secLeft <= 0 && ClosePass.countClosePass >= 5 && SecDisplayLevel37.surviveSec < 30) {
                // For example, 6 close passes with surviveSec at 18 reports 18 seconds.
                LevelFailed.reasonText = "Out of time. You maitained 100 kmph for " + SecDisplayLevel37.surviveSec + " seconds only.";
             }

            else if (SecDisplayLevel37.secLeft <= 0) {
                LevelFailed.reasonText = "Out of time";
            }
           
            else if (SecDisplayLevel37.secLeft > 0 ) {
                // A failure with time still left gets the general text.
                LevelFailed.reasonText = "Mission failed.";
            }
            
            
        }
    }

}
