/*
 * Scrolls the renderer's main texture horizontally toward negative x as game time passes.
 */
using UnityEngine;

public class road_offset_down : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed = 0.5f;
	void Start ()
	{
		rend = GetComponent<Renderer> ();
	}
		
	
	// Update is called once per frame
	void Update () {
		float x = Time.time * scrollSpeed;
		// At speed 0.5, two seconds gives an x offset of -1.
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (-x, 0));
	}
}
