/*
 * Shows a one-opponent race. Each frame the bar fills by the player's share of the straight-line
 * start distance to the finish, and the icon slides to match. Once GameController.isLevelComplete
 * is raised, the reward depends on whether the opponent found by the "Opponent" tag has reached
 * its finish point.
 */
using UnityEngine;

public class BikeBar18 : MonoBehaviour
{

	public GameObject bikeBar;                                 
	public GameObject finishPoint;                          

	public GameObject bike_show;                                   

	UISprite uibike_barSprite;                                  

	UISprite opponentBarSprite;

	float finishPointDistance;                                 

	GameObject player;                                          

	GameObject opponent;

	Vector3 bikeStartPoint;                                     

	Vector3 bikeEndPoint; 

	OpponentController opponentScript;

	
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		// Start needs both a tagged Player and a tagged Opponent in the scene; the
		// OpponentController read at completion comes from the latter.
		opponent = GameObject.FindGameObjectWithTag("Opponent");

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		finishPointDistance = Vector3.Distance(player.transform.position, finishPoint.transform.position);

		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		opponentScript = opponent.GetComponent<OpponentController>();
	}
	

	void Update ()
	{
		// e.g. a start distance of 500 with 100 left reads 0.8; InverseLerp clamps the result to
		// 0..1.
		uibike_barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0f, Vector3.Distance(player.transform.position, finishPoint.transform.position));

		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		if(GameController.isLevelComplete)
		{
			// The test repeats every frame while the level is complete, so the reward and text
			// follow the opponent's current isOnFinishPoint.
			if (!opponentScript.isOnFinishPoint)
			{
				LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft) + " seconds.";
				PlayerController.thisLevelCash = 3000;
			}
			else
			{
				PlayerController.thisLevelCash = 50;
				LevelComplete.reasonText = "Complete the race before your opponent.";
			}
		}
	}
}
