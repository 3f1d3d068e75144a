using UnityEngine;

public class scroll_change : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Checks run in rising order, so the highest threshold reached sets the value last.
		if (PlayerPrefs.GetInt ("TotalCash") >= 1000) {
			GetComponent<UIScrollBar> ().value = 0.3401104f;
		}
		if (PlayerPrefs.GetInt ("TotalCash") >= 12000) {
			GetComponent<UIScrollBar> ().value = 0.6664827f;
		}
		if (PlayerPrefs.GetInt ("TotalCash") >= 35000) {
			GetComponent<UIScrollBar> ().value = 1f;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
