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
			SceneManager.LoadScene (0);
		}
		
		if(PlayerPrefs.GetInt ("comeback")==2)
		{
			SceneManager.LoadScene (1);
		}
		if(PlayerPrefs.GetInt ("comeback")==3)
		{
			SceneManager.LoadScene (2);
		}
	}
	
	/// <summary>
	/// The full-screen loading button only appears once ao is set, and this script never sets it.
	/// </summary>
	void OnGUI() {
		GUI.skin.button.fontSize = Screen.width / 10;
		
		
		if (ao != null) {
			GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
		} 
	}	


}
