using UnityEngine;
using UnityEngine.SceneManagement;

public class garage_call : MonoBehaviour {
	public Font myFont;
	public Color myColor;
	AsyncOperation ao;
	// Use this for initialization
	void Start () {
		myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font));
	}
	void OnGUI()
	{
		GUI.color = myColor;
		// Restyles only when the skin font differs; button size is Screen.width / 15.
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
	/// <summary>
	/// you clicked garage button
	/// so this scene goes to next
	/// </summary>
	public void on_click()
	{
		// Ignored while the exit or settings panel is open; loads build index 1.
		if (!Exit_page.rest_button_ThrowExit && !setting_show.rest_button_throwsetting) {
			ao = SceneManager.LoadSceneAsync (1);
		}
	}
}
