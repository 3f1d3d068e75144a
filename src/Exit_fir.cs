/*
 * Publishes its own Animator through a static field in Start, so other scripts can trigger it.
 */
using UnityEngine;

public class Exit_fir : MonoBehaviour {
 
    public static Animator Exit_animation;
	void Start () {
		Exit_animation = GetComponent<Animator> ();
	}
}
