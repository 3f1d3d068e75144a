using UnityEngine;

public class buy_fir : MonoBehaviour {

	/// <summary>
	/// Shared statically; the last instance whose Start runs overwrites it.
	/// </summary>
	public static Animator buy_animation; // hide setting page go down
	// Use this for initialization
	void Start () {
		buy_animation = GetComponent <Animator> ();
	}
}
