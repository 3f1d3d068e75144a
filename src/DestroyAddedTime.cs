/*
 * Removes its own game object when DestroyAddedTimeObject is called.
 */
using UnityEngine;



public class DestroyAddedTime : MonoBehaviour 

{

	public void DestroyAddedTimeObject()
	{
		Destroy (gameObject);
	}
		
}
