/*
 * Scrolls this renderer's main texture vertically, offset growing with elapsed game time.
 */
using UnityEngine;

public class road_cart_red : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed = 0.5f;
	void Start ()
	{
		rend = GetComponent<Renderer> ();
	}
			
	// Update is called once per frame
	void Update () {
		float offset = Time.time * scrollSpeed;
		// At speed 0.5, two seconds gives a y offset of -1.
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (0, -offset));
	}
}
