/*
 * On click, it sets "comeback" to 3 and "endless" to 0, then loads scene 3, once until Start
 * re-enables touch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lea_pa1_to_le_mode : MonoBehaviour {

	// Use this for initialization
	void Start () {
		endless_one_way.IsTouchEnable1 = true;
	}
	public void On_click()
	{
		if (endless_one_way.IsTouchEnable1) 
		{
			PlayerPrefs.SetInt ("comeback", 3);
			SceneManager.LoadScene (3);
			PlayerPrefs.SetInt ("endless", 0);
			endless_one_way.IsTouchEnable1 = false;
		}
	}
}
