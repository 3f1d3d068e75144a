/*
 * Sets "endless" to 1 and starts an asynchronous load of scene 5, covering the screen with a
 * "Loading..." button meanwhile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endless_his_page : MonoBehaviour {

	public Font myFont;
	public Color myColor;
	AsyncOperation ao;

	// Use this for initialization
	void Start () 
	{
		myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font));
	}

	public void On_click()
	{
		ao = SceneManager.LoadSceneAsync (5);
		PlayerPrefs.SetInt ("endless", 1);
	}


	void OnGUI()
	{
		GUI.color = myColor;
		// The skin is set up only when its font differs, so it isn't redone on every OnGUI call.
		if (GUI.skin.font != myFont) {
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
