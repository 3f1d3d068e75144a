using UnityEngine;

public class setting_show : MonoBehaviour {

	public static bool _once;
	public static bool rest_button_throwsetting;

	// Use this for initialization
	void Start () {
		_once = false;
		rest_button_throwsetting = false;
	}

	public void Onclick()
	{
		// Opens only if neither panel is up; the flag then blocks repeat clicks until back clears
		// it.
		if (!Exit_page.rest_button_ThrowExit && !rest_button_throwsetting) {
			setting_fir.setting_animation.SetTrigger ("set_trigger");
			rest_button_throwsetting = true; // after you click it again you can't click it. becouse this page is not hides
		}
	}
}
