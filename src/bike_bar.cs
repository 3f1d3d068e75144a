/*
 * Fills a bar and moves a marker by the player's progress toward the finish point, publishing the
 * fill through the static for_bike_show. On completion it awards 1000 cash once. In the
 * "TimeAttack" scene it also keeps the best elapsed time in PlayerPrefs, with elapsed time taken
 * as sec_display.startSec minus secLeft.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;

public class bike_bar : MonoBehaviour 
{
	

	public GameObject bikeBar;
	public GameObject finishPoint;
	public GameObject bike_show;

	public static float for_bike_show;

	private UISprite uibike_barSprite;
	private float finishPointDistance;
	private GameObject player;

	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player");
		// The static is reset here because it outlives scene loads.
		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (uibike_barSprite) 
		{
			// Fill is 0 at the starting distance and 1 at the finish, so starting 300 away with 60
			// left gives 0.8.
			uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0.0f, Vector3.Distance (player.transform.position, finishPoint.transform.position));
			for_bike_show = uibike_barSprite.fillAmount;
			bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

			// The zero-cash check makes the block run once, since it sets the cash to 1000; it
			// depends on cash being 0 beforehand.
			if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0)
			{
				LevelComplete.reasonText = "You completed in just "+(sec_display.startSec - sec_display.secLeft)+" seconds.";
				PlayerController.thisLevelCash = 1000;
				if (SceneManager.GetActiveScene().name == "TimeAttack") {
					// A stored record of 0 counts as no record. Otherwise only a shorter time
					// replaces it, so a record of 48 and a finish in 42 saves 42.
					if (PlayerPrefs.GetInt ("TimeAttackRecord") > (sec_display.startSec - sec_display.secLeft) || PlayerPrefs.GetInt ("TimeAttackRecord") == 0) {
						PlayerPrefs.SetInt ("TimeAttackRecord", sec_display.startSec - sec_display.secLeft);
					}
				}
			}
		}

	}
}
