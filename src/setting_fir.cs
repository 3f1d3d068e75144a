using UnityEngine;

public class setting_fir : MonoBehaviour {

	/// <summary>
	/// Settings buttons trigger it through this static, set in Start.
	/// </summary>
	public static Animator setting_animation;
	// Use this for initialization
	void Start () {
		setting_animation = GetComponent <Animator> ();
	}

}
