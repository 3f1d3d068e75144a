/*
 * Runs a level HUD whose bar and bike icon follow the tagged Player toward the finish point, with
 * result messages built from SecDisplayLevel34's timer statics. Awake fixes the icon path before
 * any Update, and Start measures the starting distance and speeds up one opponent. Update then
 * sets the finish prize and picks the failure text from the time left and surviveSec.
 */
using UnityEngine;

public class BikeBar34 : MonoBehaviour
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
  
    /// <summary>
    /// Awake runs before Start and Update, so the path comes from the icon's scene position.
    /// </summary>
    private void Awake()
    {
        bikeStartPoint = bike_show.transform.position;
        bikeEndPoint = bikeStartPoint;
        bikeEndPoint.x = -bikeEndPoint.x;

        collectedCoins = achievedTarget.GetComponent<UILabel>();

        // Nothing here writes this label again, so it stays blank.
        collectedCoins.text = string.Empty;
    }

    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player");
        uibike_barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

         
         // Only one opponent gains 0.03: the faster one, or opponent 0 on a tie, because the
         // second test sees the raised value.
         if(opponents[0].GetComponent<OpponentController>().max_speed >= opponents[1].GetComponent<OpponentController>().max_speed) {
              opponents[0].GetComponent<OpponentController>().max_speed = opponents[0].GetComponent<OpponentController>().max_speed + 0.03f;
         }
        
        if(opponents[1].GetComponent<OpponentController>().max_speed >= opponents[0].GetComponent<OpponentController>().max_speed) {
            opponents[1].GetComponent<OpponentController>().max_speed = opponents[1].GetComponent<OpponentController>().max_speed + 0.03f;
        }

    }

    void Update()
    {
       
        // The fill goes from 0 at the starting distance to 1 at the finish.
        uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

        bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);


        if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {

            int countComplete = 0;
            
            foreach (GameObject opponent in opponents) {
                if(opponent.GetComponent <OpponentController>().isOnFinishPoint) {
                    countComplete++;
                }
            }

            // The prize falls as more opponents finish first; only counts of 0, 1 and 2 set one
            // here.
            if(countComplete==0) {
                PlayerController.thisLevelCash = 3000;
            }
            else if(countComplete==1) {
                PlayerController.thisLevelCash = 1500;
            }
            else if(countComplete==2) {
                PlayerController.thisLevelCash = 500;
            }
           
            // secLeft is frozen once the level completes, so this text is the same every frame.
            LevelComplete.reasonText = "You completed in just " + (SecDisplayLevel34.startSec - SecDisplayLevel34.secLeft) + " seconds.";
        }


        if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {

            // This is rewritten each frame after failure and replaces SecDisplayLevel34's "Out of
            // time.". Time running out with surviveSec at 12 reports 12.
            if (SecDisplayLevel34.secLeft <= 0 && SecDisplayLevel34.surviveSec < 30) {
                LevelFailed.reasonText = "You maintained 100 kmph less than " + SecDisplayLevel34.surviveSec + "seconds.";

             
            }

            else if (SecDisplayLevel34.secLeft <= 0) {
                LevelFailed.reasonText = "Out of time";
            }
           
            else if (SecDisplayLevel34.secLeft > 0 ) {
                LevelFailed.reasonText = "Mission failed.";
            }
            
        }
    }

}
