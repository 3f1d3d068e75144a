/*
 * Runs the HUD for a timed letter-collection level, where CollectRash objects append letters to
 * the shared static string achievedTargetLabel. Each frame this script recolours the matching
 * letter labels and fills the bar by the share of the timer used. Once enough characters are held,
 * it arms sec_display.notFailOnTimer and, when the time runs out, raises
 * GameController.isLevelComplete. While the level is complete, it writes the completion text and a
 * cash reward sized by the string's length.
 */
using UnityEngine;

public class BikeBar17 : MonoBehaviour
{

	public GameObject bikeBar;                                  
	public GameObject bike_show;                                

	public GameObject r,a,s,h,r2,a2,c,i,n,g;

	public Color _color;

  /// <summary>
  /// Holds one character per single letter and two for R2 or A2, so all ten letters together make a
  /// 12-character string; Start empties it for each level load.
  /// </summary>
  public static string achievedTargetLabel;                   
	float for_bike_show = 0;

	UISprite uibike_barSprite;                                  

	UILabel r_sprt,a_sprt,s_sprt,h_sprt,r2_sprt,a2_sprt,c_sprt,i_sprt,n_sprt,g_sprt;

	
	Vector3 bikeStartPoint;                                     

	Vector3 bikeEndPoint; 

  void Start ()
	{
    for_bike_show = 0;

		uibike_barSprite = bikeBar.GetComponent<UISprite>();

		
		bikeStartPoint = bike_show.transform.position;

		bikeEndPoint = bikeStartPoint;
		bikeEndPoint.x = -bikeEndPoint.x;

		achievedTargetLabel = "";

		r_sprt = r.GetComponent<UILabel>();
		a_sprt = a.GetComponent<UILabel>();
		s_sprt = s.GetComponent<UILabel>();
		h_sprt = h.GetComponent<UILabel>();
		r2_sprt = r2.GetComponent<UILabel>();
		a2_sprt = a2.GetComponent<UILabel>();
		c_sprt = c.GetComponent<UILabel>();
		i_sprt = i.GetComponent<UILabel>();
		n_sprt = n.GetComponent<UILabel>();
		g_sprt = g.GetComponent<UILabel>();

	}
	

	void Update ()
	{
    if (uibike_barSprite) {
    
			if (achievedTargetLabel != null) {
				// Contains("R") also matches R2, so the extra test keeps a held R2 from lighting
				// the single R label; the A test does the same for A2.
				if (achievedTargetLabel.Contains("R") && !achievedTargetLabel.Contains("R2")) {
					r_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("A") && !achievedTargetLabel.Contains("A2")) {
					a_sprt.color = _color;
				}
				
				if (achievedTargetLabel.Contains("S")) {
					s_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("H")) {
					h_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("R2")) {
					r2_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("A2")) {
					a2_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("C")) {
					c_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("I")) {
					i_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("N")) {
					n_sprt.color = _color;
				}

				if (achievedTargetLabel.Contains("G")) {
					g_sprt.color = _color;
				}
			}

		// Fill is the share of the timer used, e.g. startSec 60 and totalConsumedTime 15 give
		// 0.25, putting the icon a quarter of the way to its mirrored end.
		uibike_barSprite.fillAmount = Mathf.InverseLerp (0f, sec_display.startSec, sec_display.totalConsumedTime);
		for_bike_show = uibike_barSprite.fillAmount;
		bike_show.transform.position = Vector3.Lerp (bikeStartPoint, bikeEndPoint, uibike_barSprite.fillAmount);

		// Length counts characters, not letters, so ten characters is the goal that arms the timer
		// flag and allows completion below.
		if (achievedTargetLabel.Length >= 10 && !sec_display.notFailOnTimer) {
			sec_display.notFailOnTimer = true;
		}

		if (sec_display.secLeft <= 0 && achievedTargetLabel.Length>=10 && !GameController.isLevelComplete) {
			GameController.isLevelComplete = true;
		}

				if (GameController.isLevelComplete)
				{

					LevelComplete.reasonText = "Race completed. You have collected '"+achievedTargetLabel + "' letters";
					// Twelve characters means all ten letters, R2 and A2 included; 11 or 10
					// characters earn the lower tiers.
					if (achievedTargetLabel.Length==12)
					{
						PlayerController.thisLevelCash = 3000;
					}
					else if (achievedTargetLabel.Length == 11)
					{
						PlayerController.thisLevelCash = 1500;
					}
					else if (achievedTargetLabel.Length == 10)
					{
						PlayerController.thisLevelCash = 500;
					}
				}

    }
		
	}
}
