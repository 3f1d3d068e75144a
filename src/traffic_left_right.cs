using UnityEngine;

public class traffic_left_right : MonoBehaviour
{
	public GameObject left_check;
	public GameObject right_check; // change side left to right

	void Start()
	{
		// Any stored side other than 1 or 2, including unset 0, becomes left.
		if (PlayerPrefs.GetInt("side") != 1 && PlayerPrefs.GetInt("side") != 2)
		{
			PlayerPrefs.SetInt("side", 1); // my player default left side reading 
		}
	}

	/// <summary>
	/// Polled each frame, so the check marks follow any change to the stored side.
	/// </summary>
	void Update()
	{ 		if (PlayerPrefs.GetInt("side") == 1) 
		{
			left_check.GetComponent<UISprite>().enabled = true;
			right_check.GetComponent<UISprite>().enabled = false; // left side so enabled left button
		}
		if (PlayerPrefs.GetInt("side") == 2)
		{	
			right_check.GetComponent<UISprite>().enabled =true;
			left_check.GetComponent<UISprite>().enabled = false;// right side so enabled right button
		}
	}
	public void LHBbutton() // but clicked left side
	{
		PlayerPrefs.SetInt("side", 1);
	}
	public void RHBbutton()//but clicked right side
	{
		PlayerPrefs.SetInt("side",2);
	}

}
