/*
 * Runs the level 40 HUD, which adds a coin count to level 39's letter collection. It shows coins,
 * lights the letter sprites found in the static achievedTargetLabel, tracks distance to the finish
 * on a bar and a moving icon, and writes end-of-level reward and reason text. Start caches
 * components, resets the letter string and coin label, records the starting distance and gives one
 * opponent a speed edge. Update then reads the shared statics every frame.
 */
using UnityEngine;

public class BikeBar40 : MonoBehaviour
{
	public GameObject[] opponents;

	public GameObject bikeBar;
	public GameObject bike_show;

	public GameObject finishPoint;

	public GameObject coinLabelOjb;

	public GameObject v;
	public GameObject i;
	public GameObject m;
	public GameObject a;
	public GameObject p;
	public Color _color;

	public static string achievedTargetLabel;

	private float for_bike_show;
	private float finishPointDistance;
	UILabel coinLabel;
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

		coinLabel = coinLabelOjb.GetComponent<UILabel> ();
		// The coin label starts at "0"; Update then overwrites it from thisLevelCoins.
		coinLabel.text = string.Empty + 0;

		achievedTargetLabel = string.Empty;

		v_sprt = v.GetComponent<UISprite> ();
		i_sprt = i.GetComponent<UISprite> ();
		m_sprt = m.GetComponent<UISprite> ();
		a_sprt = a.GetComponent<UISprite> ();
		p_sprt = p.GetComponent<UISprite> ();

		finishPointDistance = Vector3.Distance (player.transform.position, finishPoint.transform.position);
		// This is the same single-opponent boost as in level 38. With speeds 0.9 and 1.0, only
		// opponent 1 gains 0.03, ending at 1.03.
		if (opponents [0].GetComponent<OpponentController> ().max_speed >= opponents [1].GetComponent<OpponentController> ().max_speed) {
			opponents [0].GetComponent<OpponentController> ().max_speed = opponents [0].GetComponent<OpponentController> ().max_speed + 0.03f;
		}
		if (opponents [1].GetComponent<OpponentController> ().max_speed >= opponents [0].GetComponent<OpponentController> ().max_speed) {
			opponents [1].GetComponent<OpponentController> ().max_speed = opponents [1].GetComponent<OpponentController> ().max_speed + 0.03f;
		}
	}
	void Update ()
	{
		// Above 60 coins the label keeps its last written value.
		if (PlayerController.thisLevelCoins <= 60) {
			coinLabel.text = string.Empty + PlayerController.thisLevelCoins;
		}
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

		// Progress is the clamped fraction of the starting distance already covered; with 300 of
		// 400 units left, the bar is 0.25.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (finishPointDistance, 0, Vector3.Distance (player.transform.position, finishPoint.transform.position));
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		// Runs until a reward is set. Finishing ahead of everyone pays 3000, dropping to 1500, 500
		// and 50 as one, two or three opponents finish first.
		if (GameController.isLevelComplete && PlayerController.thisLevelCash == 0) {
			int oppCounts = 0;
			foreach (var opp in opponents) {
				if (opp.GetComponent<OpponentController> ().isOnFinishPoint) {
					oppCounts++;
				}
			}
			if (oppCounts == 0) {
				PlayerController.thisLevelCash = 3000;
			} else if (oppCounts == 1) {
				PlayerController.thisLevelCash = 1500;
			} else if (oppCounts == 2) {
				PlayerController.thisLevelCash = 500;
			} else if (oppCounts == 3) {
				PlayerController.thisLevelCash = 50;
			}
			LevelComplete.reasonText = "You completed in just " + (sec_display.startSec - sec_display.secLeft) + " seconds.";
		}
		// Level Failed Reasons
		if (GameController.isLevelFailed && !PlayerController.isDestroyPlayer) {
			
			// At time out, the first two branches name whichever goal was missed alone: five
			// letters or 60 coins. If both goals were missed or both met, the text is "Out of
			// time", and any failure with time left is "Mission failed."
			if (sec_display.secLeft <= 0 && achievedTargetLabel.Length < 5 && PlayerController.thisLevelCoins >= 60) {
				LevelFailed.reasonText = "You have only collected " + achievedTargetLabel.Length + " words.";
				
			} else if (sec_display.secLeft <= 0 && achievedTargetLabel.Length >= 5 && PlayerController.thisLevelCoins < 60) {
				LevelFailed.reasonText = "You have only collected " + PlayerController.thisLevelCoins + " coins only.";
			} else if (sec_display.secLeft <= 0) {
				LevelFailed.reasonText = "Out of time";
			} else {
				LevelFailed.reasonText = "Mission failed.";
			}
		}
		
		
	}
}
