using UnityEngine;
using System.Collections.Generic;

public class needle_collision : MonoBehaviour {
	public static List<string> list_name = new List<string>(); // we point it what's got it that point here details
	// Use this for initialization
	void Start () {
		
	}
	
	
	void OnTriggerEnter2D(Collider2D col) // was collided we got here was collided object details
	{
		// Cleared first, so the list holds only the latest entered object's name.
		list_name.Clear (); // clear the list so you will open the list only one.
		list_name.Add (col.gameObject.name); // add collide point objects name.
	}
}
