/*
 * Moves this object at start to viewport point (0.35, 0.15), 0.2 units in front of the main
 * camera.
 */
using UnityEngine;

public class AdjustSpriteRight : MonoBehaviour {
	private Vector3 v3ViewPort;
	
	// Use this for initialization
	void Start () {
		v3ViewPort.Set (0.35f,0.15f,0.2f);
		Vector3 v3Pos = Camera.main.ViewportToWorldPoint(v3ViewPort);
		transform.position = v3Pos;
	}
}
