using UnityEngine;

public class choose_bikes_char : MonoBehaviour {
	public static int count_bikes;
	
	public static int inc;
	public GameObject ChooseBike;
	
	
	
	void Start () 
	{
		count_bikes = 0;
		
		// Once the hint has been shown nine or more times, it is hidden from the start.
		if(PlayerPrefs.GetInt("choosebike")>=9)
		{
			ChooseBike.SetActive(false);
		}
		
	}
	
	void Update () {
		count_bikes++;
		// Counts frames, not time: 300 frames is about 5 s at 60 fps. The count goes up once a
		// visit, while below 10.
		if(count_bikes==301&&PlayerPrefs.GetInt("choosebike")<10)
		{	
			PlayerPrefs.SetInt("choosebike",PlayerPrefs.GetInt("choosebike")+1);
			ChooseBike.SetActive(false);
		}
		
	}
}
