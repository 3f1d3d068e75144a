/*
 * Runs the level 7 HUD. CollectSolvorix appends picked-up letters to the static
 * achievedTargetLabel. Each Update lights the matching sprites, advances the bar and bike icon
 * with elapsed time from sec_display, and turns the number of collected letters into completion
 * and reward. Unlike the distance-based levels, it needs no player reference.
 */
using UnityEngine;

public class BikeBar7 : MonoBehaviour
{
	public GameObject bikeBar;
	public GameObject bike_show;

	public GameObject v;
	public GameObject i;
	public GameObject m;
	public GameObject a;
	public GameObject p;
	public Color _color;

	public static string achievedTargetLabel;

	float for_bike_show;

	UISprite uibike_barSprite;
	UISprite v_sprt;
	UISprite i_sprt;
	UISprite m_sprt;
	UISprite a_sprt;
	UISprite p_sprt;
	
	Vector3 bikeStartPoint;
	Vector3 bikeEndPoint;

	
	// Use this for initialization
	void Start () {      
	
		for_bike_show = 0.0f;
		uibike_barSprite = bikeBar.GetComponent<UISprite> ();
		bikeStartPoint = bike_show.transform.position;
		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = string.Empty;

		v_sprt = v.GetComponent<UISprite> ();
		i_sprt = i.GetComponent<UISprite> ();
		m_sprt = m.GetComponent<UISprite> ();
		a_sprt = a.GetComponent<UISprite> ();
		p_sprt = p.GetComponent<UISprite> ();


	}
	
	// Update is called once per frame
	void Update () {
        // The whole update is skipped if the bike bar has no UISprite.
        if (uibike_barSprite)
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


			uibike_barSprite.fillAmount = Mathf.InverseLerp (0, sec_display.startSec, sec_display.totalConsumedTime);
			for_bike_show = uibike_barSprite.fillAmount;
            

            bike_show.transform.position = Vector3.Lerp(bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

			// Three letters raise the shared notFailOnTimer flag. If three or more are held when
			// time runs out, this class completes the level.
			if (achievedTargetLabel.Length >= 3 && !sec_display.notFailOnTimer) {
				sec_display.notFailOnTimer = true;
			}


			if (sec_display.secLeft <= 0 && achievedTargetLabel.Length >= 3 && !GameController.isLevelComplete) {
				GameController.isLevelComplete = true;
			}
			if (GameController.isLevelComplete) {
			
				// The text shows the letters in pickup order, for example 'VMA'.
				LevelComplete.reasonText = "Race completed. You have collected '" + achievedTargetLabel + "' letters";
				// Length counts every appended character, so a repeated letter also counts. Five
				// pay 3000, four pay 1500 and three pay 500.
				if (achievedTargetLabel.Length == 5) {
					PlayerController.thisLevelCash = 3000;
				} else if (achievedTargetLabel.Length == 4) {
					PlayerController.thisLevelCash = 1500;
				} else if (achievedTargetLabel.Length == 3) {
					PlayerController.thisLevelCash = 500;
				}
			}
		}
        
    }
}
