using UnityEngine;

public class Total_cash : MonoBehaviour {

	public UILabel total_cash; // player current coin where is it collected

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Rewritten each frame so any change to TotalCash shows at once.
		total_cash.text = PlayerPrefs.GetInt ("TotalCash").ToString ();  // show coin in that place every frame.
	}
}
