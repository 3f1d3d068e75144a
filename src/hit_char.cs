/*
 * Two menu buttons share the static touch flag IsTouchEnable1, which Start turns on. The first tap
 * loads scene 2 (characters) or scene 1 (garage) and turns the flag off, so later taps do nothing
 * until some Start turns it on again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class hit_char : MonoBehaviour 
{

	void Start ()
	{	
		
		endless_one_way.IsTouchEnable1 = true;
	}
	
	void Update ()
	{
		
	}
	
	
	public void on_click_char()
	{
		if(endless_one_way.IsTouchEnable1)
		{
			SceneManager.LoadScene (2);
			
			// The flag is cleared after LoadScene is called, because the new scene finishes
			// loading on a later frame and a second tap before then would find the flag off.
			endless_one_way.IsTouchEnable1=false;	
		}
	}
	
	
	public void on_click_garage()
	{
		if(endless_one_way.IsTouchEnable1)
		{
			
			SceneManager.LoadScene (1);
			
			endless_one_way.IsTouchEnable1=false;
		}
	}
}
