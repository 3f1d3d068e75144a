using UnityEngine;
using UnityEngine.SceneManagement;

public class back_to_main : MonoBehaviour {
private AsyncOperation ao;	

	public void On_click()
	{	

		// "comeback" records which scene the player came from: 1, 2 or 3 load scenes 0, 1 or 2.
		// Any other value does nothing.
		if(PlayerPrefs.GetInt ("comeback")==1)
		{
			ao = SceneManager.LoadSceneAsync (0);
		}
		
		if(PlayerPrefs.GetInt ("comeback")==2)
		{
			ao = SceneManager.LoadSceneAsync (1);
		}
		if(PlayerPrefs.GetInt ("comeback")==3)
		{
			ao = SceneManager.LoadSceneAsync (2);
		}
	}
	
	/// <summary>
	/// The full-screen loading button only appears once On_click has set ao.
	/// </summary>
	void OnGUI() {
		GUI.skin.button.fontSize = Screen.width / 10;
		
		
		if (ao != null) {
			GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
		} 
	}	


}
