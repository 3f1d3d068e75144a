/*
 * Shows coins against the target of 30, a bar and bike icon that track the tagged Player's
 * approach to the finish point, and the result text. Awake sets the icon path and blanks the coin
 * label. Start measures the starting distance, adjusts one opponent and writes the target label,
 * and Update refreshes everything each frame. The time left and the 100 km/h seconds are read from
 * SecDisplayLevel35's statics.
 */
using UnityEngine;

/// <summary>
/// HUD for a level whose target is 30 coins plus 20 seconds at 100 km/h; shows progress and the
/// result messages.
/// </summary>
public class BikeBar35 : MonoBehaviour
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
        // The mirror of the start across world x = 0, which the icon reaches when the bar is full.
        bikeEndPoint.x = -bikeEndPoint.x;

        collectedCoins = achievedTarget.GetComponent<UILabel>();

        collectedCoins.text = string.Empty;
    }

    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

         
         // Only the faster opponent, or opponent 0 on a tie, gains 0.03, because the second test
         // sees the first one's result.
         if(opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) {
              opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
         }
        
        if(opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) {
            opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed + 0.03f;
        }

        targetLabel = target.GetComponent<UILabel>();

        // Fixed text " / 30" shown beside the coin label.
        targetLabel.text = " / " + 30 + "";
        
    }

    void Update()
    {
        // Past 30 the label keeps its last value, so it never shows more than the target.
        if(PlayerController.thisLevelCoins <= 30) {
                 collectedCoins.text = PlayerController.thisLevelCoins + "";
        }
        

        // Clamped to 0..1: 600 at start and 150 now gives 0.75.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

        bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);



        // Cash of 0 means the prize is unpaid; a prize branch sets it nonzero, so later frames
        // skip this block.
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
           
            // secLeft stops changing after completion, so the elapsed time shown stays stable.
            LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel35.startSec - SecDisplayLevel35.secLeft) + " seconds.";
        }


        if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {

            // When time is up and exactly one target was missed, the message names it: 25 coins
            // with surviveSec at 22 gives the coins message. Missing both targets or meeting both
            // falls through to "Out of time".
            if (SecDisplayLevel35.secLeft <= 0 && PlayerController.thisLevelCoins < 30 && SecDisplayLevel35.surviveSec >= 20) {
                LevelFailed.reasonText = "Out of time. You got " + PlayerController.thisLevelCoins + " coins only.";
             }
             else if (SecDisplayLevel35.secLeft <= 0 && PlayerController.thisLevelCoins >= 30 && SecDisplayLevel35.surviveSec < 20) {
                LevelFailed.reasonText = "Out of time. You maitained 100 kmph for " + SecDisplayLevel35.surviveSec + " seconds only.";
             }

            else if (SecDisplayLevel35.secLeft <= 0) {
                LevelFailed.reasonText = "Out of time";
            }
           
            else if (SecDisplayLevel35.secLeft > 0 ) {
                // Any failure raised while time remains gets the general text.
                LevelFailed.reasonText = "Mission failed.";
            }
            
        }
    }

}
