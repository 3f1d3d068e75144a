/*
 * Destroys vehicles in this trigger on any frame the player is braking or not accelerating.
 */
using UnityEngine;

public class DestroyCars : MonoBehaviour {

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "Vehicle") {
			if(PlayerController.isBrakePressed || !PlayerController.isAcceleratorPressed)
			{
				Destroy(other.gameObject);
			}
		}
	}
}
