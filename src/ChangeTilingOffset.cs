/*
 * Animates this renderer's texture offset every frame: the object named Capsule scrolls its
 * texture sideways without end, and any other object moves its texture offset up and down on y
 * between about -0.2 and 0.2.
 */
using UnityEngine;

public class ChangeTilingOffset : MonoBehaviour {

	private Material shieldMaterial;
	private bool isGrown;

	// Use this for initialization
	void Start () {
		// Reading Renderer.material gives this object its own material instance, so offset changes
		// do not spread to other objects that share the material.
		shieldMaterial=GetComponent<Renderer>().material;
		isGrown=false;
	}
	// Update is called once per frame
	void Update () {

		if(transform.name=="Capsule")
		{
			shieldMaterial.mainTextureOffset+=new Vector2(Time.deltaTime*2,0);
		}
		else if(shieldMaterial!=null)
		{
			// isGrown sets the direction. While it is false the offset rises at 2 units per second
			// until y reaches 0.2, and while it is true it falls until y reaches -0.2.
			if(shieldMaterial.mainTextureOffset.y<=0.2f &&!isGrown)
			{
				shieldMaterial.mainTextureOffset+=new Vector2(0,Time.deltaTime*2);
				if(shieldMaterial.mainTextureOffset.y>=0.2f)
				{
					isGrown=true;
				}
			}
			else if(shieldMaterial.mainTextureOffset.y>=-0.2f && isGrown)
			{
				shieldMaterial.mainTextureOffset-=new Vector2(0,Time.deltaTime*2);
				if(shieldMaterial.mainTextureOffset.y<=-0.2f)
				{
					isGrown=false;
				}
			}
		}
	}

	void OnEnable()
	{
	}
}
