/*
 * Shows the control hints until the saved CountNotification counter reaches 5. The first
 * accelerator or brake press after 3.7 seconds, when not paused, raises the counter by one and
 * hides the hints. Pausing also hides them.
 */
using UnityEngine;

public class HideControlNotification : MonoBehaviour {

	public GameObject tapToAccelerate;
	public GameObject tapToBrake;
	public GameObject tapToControl;
	bool isHideNow;

	void Start () {
		isHideNow=false;
		// Presses before 3.7 seconds do not count, so the hints stay up at least that long.
		Invoke("HideNow",3.7f);
		if(PlayerPrefs.GetInt("CountNotification")>=5)
		{
			tapToAccelerate.SetActive(false);
			tapToBrake.SetActive(false);
			tapToControl.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("CountNotification")<5)
		{
			if(isHideNow)
			{
				if(PlayerController.isAcceleratorPressed || PlayerController.isBrakePressed)
				{
					if(!GameController.isPaused)
					{
						PlayerPrefs.SetInt("CountNotification",PlayerPrefs.GetInt("CountNotification")+1);
						// Clearing isHideNow makes each scene raise the counter at most once.
						isHideNow=false;
						tapToAccelerate.SetActive(false);
						tapToBrake.SetActive(false);
						tapToControl.SetActive(false);
					}
				}
			}
			// Pausing hides the hints without raising the counter, and nothing here shows them
			// again.
			if(GameController.isPaused)
			{
				tapToAccelerate.SetActive(false);
				tapToBrake.SetActive(false);
				tapToControl.SetActive(false);
			}
		}
	}

	void HideNow()
	{
		isHideNow=true;
	}
}
