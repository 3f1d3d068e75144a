using UnityEngine;
using UnityEngine.SceneManagement;

public class character_call : MonoBehaviour {

	public Font myFont;
	public Color myColor;
	AsyncOperation ao;
	// Use this for initialization
	void Start () {
		myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font)); // picking font name
	}
	/// <summary>
	/// you clicked character button
	/// so this scene goes to next
	/// </summary>
	public void on_click()
	{
		// Clicks are ignored while the exit or settings panel is open.
		if (!Exit_page.rest_button_ThrowExit && !setting_show.rest_button_throwsetting) {
			ao = SceneManager.LoadSceneAsync (2);
		}
	}
	/// <summary>
	/// MY scene called font is here!!!!!!!!! 
	/// miniGUI writing on UI FasterOne-Regular
	/// </summary>
	void OnGUI()
	{
		GUI.color = myColor;
		// Restyles only when the skin font differs, e.g. button size 72 on a 1080 px wide screen.
		if (GUI.skin.font != myFont)
		{
			GUI.skin.font = myFont;
			GUI.skin.button.font = myFont;
			GUI.skin.button.fontSize = Screen.width / 15;
		}
		if (ao != null)
		{
			GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "Loading...");
		}
	}
}
