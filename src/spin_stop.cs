using UnityEngine;

public class spin_stop : MonoBehaviour {

	/// <summary>
	/// when you click part is clicked.
	/// "spin" button are clicked
	/// </summary>
	public void Onclick()
	{
		// A wheel at rest (touch enabled) has already paid its prize, so it is not stopped again.
		if (spin_rotation.isTouchEnable) {
			return;
		}
		spin_rotation.press_spin = true; // you start to spin we we hold it until 5 speeds then you stop it
		spin_rotation.replay_mode = false;
	}

	public void OnTicketClick() {

		// Buying needs an idle wheel and at least 50 coins; one ticket costs 50.
		if (spin_rotation.isTouchEnable && PlayerPrefs.GetInt("coin") >= 50) {
			PlayerPrefs.SetInt ("spinwheel", PlayerPrefs.GetInt ("spinwheel") + 1);
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 50);

		}
	}
}
