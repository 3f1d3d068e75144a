using UnityEngine;

public class spin_replay : MonoBehaviour {

	public GameObject countObj;
	UILabel countLabel; // count the ticket total 

	// Use this for initialization
	void Start () {
		countLabel = countObj.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		countLabel.text = PlayerPrefs.GetInt("spinwheel") + string.Empty; // it will show ticket text in this place.

		if (spin_rotation.replay_mode) {

		}if (!spin_rotation.replay_mode) {

		}
	}
	public void Onclick()
	{
		// Needs a ticket and an idle wheel; clearing isTouchEnable afterwards stops a second spend
		// during the spin.
		if (PlayerPrefs.GetInt ("spinwheel")>0 && spin_rotation.isTouchEnable) { // only if you have ticket and the spin won the prize off touch mode then you can spin again,
			// Integer Range excludes the max, so speed is 200 to 399.
			spin_rotation.speed = UnityEngine.Random.Range (200, 400); // the speed is between from 200 to 400
			PlayerPrefs.SetInt ("spinwheel", PlayerPrefs.GetInt ("spinwheel") - 1); // subtract to ticket only 1
			spin_rotation.isTouchEnable = false;

		} 
		else {
			// you have no ticket so you can't see this place
		}
	}
}
