using UnityEngine;

public class buy_fir : MonoBehaviour {

	/// <summary>
	/// Shared statically; the last instance whose Start runs overwrites it.
	/// </summary>
	public static Animator animation_2; // hide setting page go down
	// Use this for initialization
	void Start () {
		animation_2 = GetComponent <Animator> ();
	}
}
