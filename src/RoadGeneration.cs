/*
 * Stores at Start the z-length of each grass road piece's box collider, less 0.07.
 */
using UnityEngine;

public class RoadGeneration : MonoBehaviour {

	public GameObject road1Grass;
	public GameObject road2Grass;

	public GameObject[] 	roads;

	float collider1_size;
	float collider2_size;
	// Use this for initialization
	void Start () {
		// bounds is in world space, so the piece's scale counts.
		collider1_size = road1Grass.GetComponent<BoxCollider> ().bounds.size.z-0.07f;
		collider2_size = road2Grass.GetComponent<BoxCollider> ().bounds.size.z-0.07f;
	}
	
	void OnTriggerExit(Collider collider){
	}
}
