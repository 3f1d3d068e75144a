/*
 * Runs the level 39 HUD. Each letter sprite lights up once its letter appears in the static
 * achievedTargetLabel string that pickups append to. A progress bar and a bike icon follow the
 * player's closeness to the finish, and reward and reason text are set when the level ends. Start
 * must run before Update, because it resets the string, caches the sprites and records the
 * starting distance the bar measures against.
 */
using UnityEngine;

public class BikeBar39 : MonoBehaviour
{
	public GameObject[] opponents;
	public GameObject bikeBar;
	public GameObject bike_show;

	public GameObject finishPoint;

	public GameObject v;
	public GameObject i;
	public GameObject m;
	public GameObject a;
	public GameObject p;
	public Color _color;

	/// <summary>
	/// The string is static, so it can be appended to without a reference to this component. This
	/// class never restores a lit sprite's color, so a letter stays lit once present.
	/// </summary>
	public static string achievedTargetLabel;

	float for_bike_show;

	private float finishPointDistance;
	UISprite uibike_barSprite;

	UISprite v_sprt;
	UISprite i_sprt;
	UISprite m_sprt;
	UISprite a_sprt;
	UISprite p_sprt;

	GameObject player;
	private Vector3 bikeStartPoint;
	private Vector3 bikeEndPoint;

	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag ("Player");

		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;
		// The field is static and would otherwise keep letters from an earlier play, so Start
		// resets it.
		achievedTargetLabel = string.Empty;

		v_sprt = v.GetComponent<UISprite> ();
		i_sprt = i.GetComponent<UISprite> ();
		m_sprt = m.GetComponent<UISprite> ();
		a_sprt = a.GetComponent<UISprite> ();
		p_sprt = p.GetComponent<UISprite> ();

		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (achievedTargetLabel != null) {
			if (achievedTargetLabel.Contains ("V")) {
				v_sprt.color = _color;
			}
			if (achievedTargetLabel.Contains ("I")) {
				i_sprt.color = _color;
			}
			if (achievedTargetLabel.Contains ("M")) {
				m_sprt.color = _color;

			}
			if (achievedTargetLabel.Contains ("A")) {
				a_sprt.color = _color;

			}
			if (achievedTargetLabel.Contains ("P")) {
				p_sprt.color = _color;

			}

		}
		// Progress is the clamped fraction of the starting distance already covered. At distance 0
		// the bar is full and the icon sits at the mirrored end point.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {
			int oppCounts = 0;
			foreach (var opp in opponents) {
				if (opp.GetComponent<OpponentController> ().isOnFinishPoint) {
					oppCounts++;
				}
			}
			// Only a finish ahead of every opponent earns 3000 and the time text. Any opponent
			// already at the finish drops the reward to 50.
			if (oppCounts == 0) {
				PlayerController.thisLevelCash = 3000;
				LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
			} else if (oppCounts == 1) {
				PlayerController.thisLevelCash = 50;
				LevelComplete.reasonText = "Complete the race before your opponent.";
			} else if (oppCounts == 2) {
				PlayerController.thisLevelCash = 50;
				LevelComplete.reasonText = "Complete the race before your opponent.";
			} else if (oppCounts == 3) {
				PlayerController.thisLevelCash = 50;
				LevelComplete.reasonText = "Complete the race before your opponent.";
			}
		}
		// Level Failed Reasons
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			
			// At time out, fewer than four collected letters are reported by count. Any other time
			// out, or a failure with time left, gets generic text.
			if (sec_display.secLeft <= 0 && achievedTargetLabel.Length < 4) {
				LevelFailed.reasonText = "You have only collected " + achievedTargetLabel.Length + " words.";
				
			} else if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time";
			} else if (sec_display.secLeft > 0) {
				LevelFailed.reasonText = "Mission failed.";
			}
		}
		
		
	}
}
