/*
 * Menu buttons that start asynchronous scene loads. Home loads scene 0 once per touch-enable
 * cycle, and SpinWheelLeagueClick picks a target from the build index saved under
 * "activeSceneIndex". While a load is pending, OnGUI covers the screen with a "Loading..." button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomePage : MonoBehaviour 
{
	public Font myFont;
	public Color myColor;
	AsyncOperation ao;

	int buildIndex;

	void Awake ()
	{
		endless_one_way.IsTouchEnable1 = true;
		myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font));
		// buildIndex is still 0 here, so a missing key gives 0, which matches no branch below.
		buildIndex = PlayerPrefs.GetInt ("activeSceneIndex", buildIndex);
	}

	public void On_click_Home()
	{
		if (endless_one_way.IsTouchEnable1) 
		{
			ao = SceneManager.LoadSceneAsync(0);
			// Clearing the flag ignores repeat taps until Awake sets it again.
			endless_one_way.IsTouchEnable1 = false;
		}
	}


	public void SpinWheelLeagueClick()
	{
		// 25 loads scene 7, while an index in no range loads nothing and leaves ao unchanged.
		if (buildIndex == 12 || buildIndex == 22 || buildIndex == 32 || buildIndex == 42 || buildIndex == 52) 
		{
			ao = SceneManager.LoadSceneAsync(4);
		} 
		else if(buildIndex == 11)
		{
			ao = SceneManager.LoadSceneAsync(3);
		}
		else if(buildIndex >= 13 && buildIndex <= 21)
		{
			ao = SceneManager.LoadSceneAsync(6);
		}
		else if(buildIndex >= 23 && buildIndex <= 31)
		{
			ao = SceneManager.LoadSceneAsync(7);
		}
		else if(buildIndex >= 33 && buildIndex <= 41)
		{
			ao = SceneManager.LoadSceneAsync(8);
		}
		else if(buildIndex >= 43 && buildIndex <= 51)
		{
			ao = SceneManager.LoadSceneAsync(9);
		}
	}


	void OnGUI()
	{
		GUI.skin.font = myFont;
		GUI.color =myColor;
		GUI.skin.button.font = myFont;
		// For example, a screen 1080 pixels wide gives a font size of 72.
		GUI.skin.button.fontSize = Screen.width / 15;

		if (ao != null)
		{
			GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "Loading...");
		}
	}
}
