/*
 * Spins its object 0.1 degrees per frame about its own Z axis.
 */
using UnityEngine;

public class bg_rotaion : MonoBehaviour {

	void Start ()
    {
	
	}
	
	
	void Update ()
    {
        transform.Rotate(0.00f, 0.00f, -0.1f);
	}
}
