/*
 * Holds the static back_open gate that the garage scripts clear while an unbought bike is shown. A
 * click loads scene 0 only while the gate is open; Start opens it on each load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class back_from_garage_to_main : MonoBehaviour {

    public static bool back_open;
	
	void Start ()
    {
        back_open=true;
    }
	
	
	void Update ()
    {
		
	}
	
	public void On_click()
    {



		if(back_open)
		{
			SceneManager.LoadScene (0);
			
		}
		
		 
		
		
       
	}
}
