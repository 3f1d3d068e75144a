using UnityEngine;

/// <summary>
/// Constant showcase spin of 0.05 degrees per frame, so the speed depends on the frame rate.
/// </summary>
public class auto_rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 0.05f, 0);
	}
}
