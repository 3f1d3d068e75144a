/*
 * Moves this object at start to viewport point (0.12, 0.15), 0.2 units in front of the main
 * camera.
 */
using UnityEngine;

public class AdjustSpriteLeft : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
			Vector3 viewPointWorldLeft = new Vector3 (0.12f, 0.15f, 0.2f);
			Vector3 v3PosLeft = Camera.main.ViewportToWorldPoint (viewPointWorldLeft);
			transform.position = v3PosLeft;
	}
}
