/*
 * Each frame that endless is 1, this sets the sprite on this object's UISprite to Bike_1. Any
 * other value leaves the current sprite unchanged.
 */
using UnityEngine;

public class display_endless_text : MonoBehaviour {
	private UISprite yourSprite;


	void Start ()
	{
		yourSprite = gameObject.GetComponent<UISprite>();
	}
	
	
	void Update ()
	{
		if(PlayerPrefs.GetInt ("endless")==1)
		{
			yourSprite.spriteName = "Bike_1";
		}
	}
}
