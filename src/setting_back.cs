using UnityEngine;

public class setting_back : MonoBehaviour {

	public void Onclick()
	{
		// The guard stops the back trigger firing when settings is already closed.
		if (setting_show.rest_button_throwsetting) {
			setting_show.rest_button_throwsetting = false;
			setting_fir.setting_animation.SetTrigger ("set_back"); // press then back to  the menu pagge ;) 
		}
	}
}
