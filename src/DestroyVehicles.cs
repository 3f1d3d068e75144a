/*
 * Destroys every object tagged Vehicle that enters this trigger.
 */
using UnityEngine;

public class DestroyVehicles : MonoBehaviour {
		
	void OnTriggerEnter(Collider collider) {
		
		if(collider.gameObject.tag=="Vehicle"){
			Destroy(collider.gameObject);
		}
	}
}
