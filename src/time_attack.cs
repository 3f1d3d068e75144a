using UnityEngine;
using UnityEngine.SceneManagement;

public class time_attack : MonoBehaviour {
	
	private AsyncOperation ao;	
	void Start () {
	
	}
	public void TimeAttack()
	{	
		// Loads scene 12 asynchronously. Setting ao makes OnGUI cover the screen with a loading
		// button.
		ao = SceneManager.LoadSceneAsync(12);
					
	}
	
	void OnGUI() {
		
		
		if (ao != null) {
			GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");
		} 
	}	
}
