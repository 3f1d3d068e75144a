/*
 * Shows one of four bike models in the garage and decides whether the player may leave. Start
 * replays the saved bike_no through the matching Onclick method. Each Onclick shows only its bike
 * and, for an unbought bike, shows its price tag. It also clears the static back_open flag, which
 * back_from_garage_to_main and bike_change_stop check before they change scene. A bike becomes the
 * saved choice only when it is owned; bike 1 is always owned.
 */
using UnityEngine;

public class Bike_changes : MonoBehaviour
{
	public GameObject bike_1;
	public GameObject bike_2;
	public GameObject bike_3;
	public GameObject bike_4;
	public GameObject bike_2_price;
	public GameObject bike_3_price;
	public GameObject bike_4_price;
	
	
	
	void Start ()
	{
		

		// A bike_no of 0 (never saved) or above 4 matches no branch, so the scene's own active
		// states stay as they are.
		if(PlayerPrefs.GetInt ("bike_no")==1)
		{
			Onclick_1();
		}
		else if(PlayerPrefs.GetInt ("bike_no")==2)
			
		{
			Onclick_2();
		}
		else if(PlayerPrefs.GetInt ("bike_no")==3)
		{
			Onclick_3();
		}
		else if(PlayerPrefs.GetInt ("bike_no")==4)
		{
			Onclick_4();
		}


	}
	
	
	
	void Update ()
	{
	}
	
	
	public void Onclick_1()
	{
		PlayerPrefs.SetInt ("bike_no", 1);
		bike_1.SetActive(true);
		bike_2.SetActive(false);
		bike_3.SetActive(false);
		bike_4.SetActive(false);
		bike_2_price.SetActive(false);
		bike_3_price.SetActive(false);
		bike_4_price.SetActive(false);
        // Bike 1 has no price, so leaving is always allowed here.
        back_from_garage_to_main.back_open = true;
    }
	
	public void Onclick_2()
	{

		// Previewing an unbought bike leaves bike_no on the last owned bike; the purchase flag
		// decides.
		if(PlayerPrefs.GetInt("bike2Buyed")==1)
		{
			PlayerPrefs.SetInt ("bike_no", 2);
		}

		bike_1.SetActive(false);
		bike_2.SetActive(true);
		bike_3.SetActive(false);
		bike_4.SetActive(false);
		// Unbought: show the price and lock the exit until the player buys it or picks an owned
		// bike.
		if(PlayerPrefs.GetInt ("bike_2price")<=0)
		{
			bike_2_price.SetActive(true);
			bike_3_price.SetActive(false);
			bike_4_price.SetActive(false);
            back_from_garage_to_main.back_open = false;
        }
		else
		{
			bike_2_price.SetActive(false);
			bike_3_price.SetActive(false);
			bike_4_price.SetActive(false);
            back_from_garage_to_main.back_open = true;
        }
	}
	
	public void Onclick_3()
	{
		// Bike 3 uses the same rule as bike 2, with the bike3Buyed and bike_3price keys.
		if(PlayerPrefs.GetInt("bike3Buyed")==1)
		{
		PlayerPrefs.SetInt ("bike_no", 3);
		}
		bike_1.SetActive(false);
		bike_2.SetActive(false);
		bike_3.SetActive(true);
		bike_4.SetActive(false);
		if(PlayerPrefs.GetInt ("bike_3price")<=0)
		{
			bike_2_price.SetActive(false);
			bike_3_price.SetActive(true);
			bike_4_price.SetActive(false);
            back_from_garage_to_main.back_open = false;
        }
		else
		{
			bike_2_price.SetActive(false);
			bike_3_price.SetActive(false);
			bike_4_price.SetActive(false);
            back_from_garage_to_main.back_open = true;
        }
	}
	
	/// <summary>
	/// Bike 4 becomes the saved choice once it is owned, which "bike_4price" above 0 records.
	/// </summary>
	public void Onclick_4()
	{
		bike_1.SetActive(false);
		bike_2.SetActive(false);
		bike_3.SetActive(false);
		bike_4.SetActive(true);
		if(PlayerPrefs.GetInt ("bike_4price")<=0)
		{
			bike_2_price.SetActive(false);
			bike_3_price.SetActive(false);
			bike_4_price.SetActive(true);
            // Locks the exit while bike 4 is shown unbought.
            back_from_garage_to_main.back_open = false;
        }
		else
		{
			PlayerPrefs.SetInt ("bike_no", 4);
			bike_2_price.SetActive(false);
			bike_3_price.SetActive(false);
			bike_4_price.SetActive(false);
            back_from_garage_to_main.back_open = true;
        }
	}


}
