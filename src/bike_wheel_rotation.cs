using UnityEngine;

public class bike_wheel_rotation : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// 280 degrees per second about local X, whatever the frame rate.
		transform.Rotate (280f*Time.deltaTime, 0f, 0f);
	}
}
