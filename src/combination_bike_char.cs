/*
 * Shows the one model that matches the saved bike and rider, and writes that pair's index to
 * player_index. Start fills in 1 for a bike_no or char_no that is still 0. Update runs every
 * frame. On the object named Cylinder_rotate it turns on one of twelve combo objects, turns the
 * other eleven off, and saves the index. After that, on any object, a second chain saves the index
 * again for bikes 1 to 3. The index is (bike_no − 1) × 3 + char_no; for example, bike 2 with rider
 * 3 gives 6.
 */
using UnityEngine;

public class combination_bike_char : MonoBehaviour
{
		/// <summary>
		/// The name gives the bike number first and the rider number second; comb_42 is bike 4 with
		/// rider 2.
		/// </summary>
		public GameObject comb_11;
	
	public GameObject comb_12;
	public GameObject comb_13;
	public GameObject comb_21;
	public GameObject comb_22;
	public GameObject comb_23;
	public GameObject comb_31;
	public GameObject comb_32;
	public GameObject comb_33;
	public GameObject comb_41;
	public GameObject comb_42;
	public GameObject comb_43;
	
		void Start ()
	{

		// Gives the defaults before the first Update, so the first frame finds a matching pair.
		if(PlayerPrefs.GetInt ("bike_no")==0)
		{
			PlayerPrefs.SetInt("bike_no",1);
		}
		
		if(PlayerPrefs.GetInt ("char_no")==0)
		{
			PlayerPrefs.SetInt("char_no",1);
		}
		
		
	}
	
	
	
	void Update ()
	{
		// Only the object named Cylinder_rotate toggles the combo models; other copies of this
		// script skip straight to the second chain.
		if(transform.name=="Cylinder_rotate")
		{
		// Each branch hides the other eleven models first and then shows its own, so exactly one
		// stays active.
		if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==1)
		{
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_11.SetActive(true);
			print ("comb_11");
			// Bike 1 with rider 1 gives index 1, the lowest.
			PlayerPrefs.SetInt("player_index",1);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==2)
			
		{
			comb_11.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_12.SetActive(true);
			print ("comb_12");
			// Bike 1 with rider 2: (1 − 1) × 3 + 2 = 2.
			PlayerPrefs.SetInt("player_index",2);
		}
		else if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==3)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_13.SetActive(true);
			print ("comb_13");
			PlayerPrefs.SetInt("player_index",3);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==1)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_21.SetActive(true);
			print ("comb_21");
			// The bike number moves the index by 3: bike 2 with rider 1 gives 4.
			PlayerPrefs.SetInt("player_index",4);
		}
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==2)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_22.SetActive(true);
			print ("comb_22");
			PlayerPrefs.SetInt("player_index",5);
		}
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==3)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_23.SetActive(true);
			print ("comb_23");
			// Bike 2 with rider 3 gives 6, the last index for bike 2.
			PlayerPrefs.SetInt("player_index",6);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==1)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_31.SetActive(true);
			print ("comb_31");
			// Bike 3 with rider 1: (3 − 1) × 3 + 1 = 7.
			PlayerPrefs.SetInt("player_index",7);
		}
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==2)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_32.SetActive(true);
			print ("comb_32");
			PlayerPrefs.SetInt("player_index",8);
		}
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==3)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_33.SetActive(true);
			print ("comb_33");
			// Bike 3 with rider 3 gives 9, the highest index the second chain also writes.
			PlayerPrefs.SetInt("player_index",9);
			
			
		}
		else if(PlayerPrefs.GetInt("bike_no")==4&&PlayerPrefs.GetInt("char_no")==1)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(false);
			comb_41.SetActive(true);
			print ("comb_41");
			// Bike 4 indexes 10 to 12 are written only here, on the Cylinder_rotate object.
			PlayerPrefs.SetInt("player_index",10);
		}
		else if(PlayerPrefs.GetInt("bike_no")==4&&PlayerPrefs.GetInt("char_no")==2)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_43.SetActive(false);
			comb_42.SetActive(true);
			print ("comb_42");
			// Bike 4 with rider 2: (4 − 1) × 3 + 2 = 11.
			PlayerPrefs.SetInt("player_index",11);
		}
		else if(PlayerPrefs.GetInt("bike_no")==4&&PlayerPrefs.GetInt("char_no")==3)
		{
			comb_11.SetActive(false);
			comb_12.SetActive(false);
			comb_13.SetActive(false);
			comb_21.SetActive(false);
			comb_22.SetActive(false);
			comb_23.SetActive(false);
			comb_31.SetActive(false);
			comb_32.SetActive(false);
			comb_33.SetActive(false);
			comb_41.SetActive(false);
			comb_42.SetActive(false);
			comb_43.SetActive(true);
			print ("comb_43");
			// Bike 4 with rider 3 gives 12, the highest index. Values outside bikes 1 to 4 or
			// riders 1 to 3 match no branch and leave all models as they were.
			PlayerPrefs.SetInt("player_index",12);
		}
		}
		
		// Runs on every object, named or not, and repeats the same indexes for bikes 1 to 3. With
		// bike 4 selected, no branch matches here, so objects not named Cylinder_rotate leave
		// player_index unchanged.
		if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==1)
		{
			PlayerPrefs.SetInt("player_index",1);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==2)
			
		{
		    PlayerPrefs.SetInt("player_index",2);
		}
		else if(PlayerPrefs.GetInt("bike_no")==1&&PlayerPrefs.GetInt("char_no")==3)
		{
		    PlayerPrefs.SetInt("player_index",3);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==1)
		{
		    PlayerPrefs.SetInt("player_index",4);
		}
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==2)
		{
		    PlayerPrefs.SetInt("player_index",5);
		}
		else if(PlayerPrefs.GetInt("bike_no")==2&&PlayerPrefs.GetInt("char_no")==3)
		{
		    PlayerPrefs.SetInt("player_index",6);
		}
		
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==1)
		{
		    PlayerPrefs.SetInt("player_index",7);
		}
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==2)
		{
		    PlayerPrefs.SetInt("player_index",8);
		}
		else if(PlayerPrefs.GetInt("bike_no")==3&&PlayerPrefs.GetInt("char_no")==3)
		{
		    // For example, bike 3 with rider 3 saves 9 again on the same frame when this object is
		    // Cylinder_rotate.
		    PlayerPrefs.SetInt("player_index",9);
		}
		
		
	}
}
