/*
 * Each frame, shows the bike model that matches bike_no: 1 is rickey, 2 is dirt and 3 is waves.
 * Each matching branch turns the other two models off.
 */
using UnityEngine;

public class display_menu : MonoBehaviour
{

	public GameObject bike_rickey;
	public GameObject bike_dirt;
	public GameObject bike_waves;

	void Start ()
	{

	}
	
	
	void Update ()
	{

		// Any other value, including 4, turns rickey on but does not hide the dirt or waves model.
		if(PlayerPrefs.GetInt ("bike_no")!=1&&PlayerPrefs.GetInt ("bike_no")!=2&&PlayerPrefs.GetInt ("bike_no")!=3)
		{
			bike_rickey.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("bike_no")==1)
		{
			bike_dirt.SetActive(false);
			bike_waves.SetActive(false);
			bike_rickey.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("bike_no")==2)
		{
			bike_rickey.SetActive(false);
			bike_waves.SetActive(false);
			bike_dirt.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("bike_no")==3)
		{
			bike_rickey.SetActive(false);
			bike_dirt.SetActive(false);
			bike_waves.SetActive(true);
		}
		
	}
}
