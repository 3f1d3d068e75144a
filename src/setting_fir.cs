using UnityEngine;

public class setting_fir : MonoBehaviour {

	/// <summary>
	/// Settings buttons trigger it through this static, set in Start.
	/// </summary>
	public static Animator animation_1;
	// Use this for initialization
	void Start () {
		animation_1 = GetComponent <Animator> ();
	}

}
