/*
 * Turns its object 0.3 degrees per frame about its own Y axis, so the spin speed follows the frame
 * rate.
 */
using UnityEngine;

public class B_C_rotation : MonoBehaviour {

	void Start ()
    {
	
	}
	
	
	void Update ()
    {
        transform.Rotate(0.00f, -0.3f, 0.00f);
    }
}
