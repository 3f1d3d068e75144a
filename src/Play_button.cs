using UnityEngine;
using UnityEngine.SceneManagement;

public class Play_button : MonoBehaviour {
	AsyncOperation ao;
	public Font myFont;
	public Color myColor;

	/// <summary>
	/// in mainmenu play play button
	/// press it then it goes to Scene 3 game mode page
	/// </summary>
	public void On_click()
	{
		if (!Exit_page.rest_button_ThrowExit && !setting_show.rest_button_throwsetting) {
			PlayerPrefs.SetInt ("comeback",1);
			ao = SceneManager.LoadSceneAsync (3);
		}
	}


	void OnGUI()
	{ 
		// One tenth of screen width, e.g. a 1080 px wide screen gives size 108.
		GUI.skin.button.fontSize = Screen.width/10; // set slider font size like scene goes to specail animation.
		// Non-null only once a load starts; the cover then stays until the scene changes.
		if (ao != null)
		{
			GUI.Button (new Rect (0, 0,Screen.width,Screen.height), "Loading...");
		}
	}
}
