/*
 * Scrolls the renderer's main texture along negative y, linearly with elapsed game time.
 */
using UnityEngine;

public class road_offset : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed = 0.5f;
	void Start ()
	{
		rend = GetComponent<Renderer> ();
	}
		
	
	// Update is called once per frame
	void Update () {
		float offset = Time.time * scrollSpeed;
		// With speed 0.5, after four seconds the offset is (0, -2).
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (0, -offset));
	}
}
