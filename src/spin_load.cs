using UnityEngine;
using UnityEngine.SceneManagement;

public class spin_load : MonoBehaviour {
	AsyncOperation ao;
	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// my scene 10 after load it
	/// with button_for_spin
	/// </summary>
	public void SpinLoad()
	{
		ao = SceneManager.LoadSceneAsync (10);
	}

	void OnGUI()
	{
		// Full-screen Loading cover from the click until build index 10 replaces this scene.
		if (ao != null)
		{
			GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "Loading...");
		}
	}

}
