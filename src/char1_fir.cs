/*
 * Exposes its Animator through a static field once Start has run.
 */
using UnityEngine;

public class char1_fir : MonoBehaviour {
 public static 	Animator char1_animation;

	void Start () {
		char1_animation = GetComponent<Animator> ();
	}
}
