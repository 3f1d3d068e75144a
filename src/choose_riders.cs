using UnityEngine;

public class choose_riders : MonoBehaviour 
{
	public static int count_riders;
	
	
	public GameObject ChooseRiders;
	private float _time;
	
	void Start ()
	{
		_time = 0.0f;
		
		count_riders = 0;
		
		InvokeRepeating("Hidenotification", 1.0f, 1.0f);
		if(PlayerPrefs.GetInt("chooseriders")>=9)
		{
			ChooseRiders.SetActive(false);
		}
	}
	
	void Hidenotification ()
	{
		_time+=1;
		// Once a visit, at 4 s, this adds to "chooseriders" until it reaches 10. After that, the
		// check at 9 hides the hint on later loads.
		if(_time==4&&PlayerPrefs.GetInt("chooseriders")<10)
		{	
			PlayerPrefs.SetInt("chooseriders",PlayerPrefs.GetInt("chooseriders")+1);
			ChooseRiders.SetActive(false);
		}
	}
}
