/*
 * Drives a progress bar and a marker from the player's distance to the finish point. Once the
 * level is flagged complete, it sets the completion text and cash reward from the seconds left on
 * sec_display's countdown. Start records the starting distance and the marker's path, and Update
 * reuses each frame's fill for the marker.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class BikeBar8 : MonoBehaviour 
{
	public GameObject bikeBar;
	public GameObject finishPoint;
	public GameObject bike_show;

	float for_bike_show;

	private UISprite uibike_barSprite;
	private float finishPointDistance;
	private GameObject player;

	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		// The distance at Start is the zero-fill reference for the bar.
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		// Mirroring x across zero makes the marker slide from x to -x as the fill grows.
		bikeEndPoint.x = -bikeEndPoint.x;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// With the arguments reversed, fill is 0 at the starting distance and 1 at the finish, so
		// starting 200 away and now 50 away gives 0.75.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0.0f, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		for_bike_show = uibike_barSprite.fillAmount;
		bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		if (GameController.isLevelComplete)
		{
			LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft)+" seconds";
			// This runs every frame while complete. With 10 or more seconds left the reward is
			// 3000, with 5 to 9 it is 1500, and otherwise 500, so 7 seconds left gives 1500.
			if (sec_display.secLeft >= 10) 
			{
				PlayerController.thisLevelCash = 3000;
			}
			else if (sec_display.secLeft >= 5 && sec_display.secLeft < 10)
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
