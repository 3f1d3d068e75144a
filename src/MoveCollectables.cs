/*
 * Scrolls a collectable with the track in LateUpdate and hides it once the level fails or
 * completes. If it has a child named cone, the cone's texture offset moves back and forth between
 * about 0.2 and -0.2 at two units per second.
 */
using UnityEngine;

public class MoveCollectables : MonoBehaviour 
{

	public GameObject cone;
	Material coneMaterial;
	bool isGrown;

	void Start () 
    {
		isGrown = false;

		if(transform.FindChild("cone") != null)
		{
			cone = transform.FindChild("cone").gameObject;
		}

		if(cone != null)
		{
			// Renderer.material gives this renderer its own material instance, so the offset
			// change affects only this cone.
			coneMaterial = cone.GetComponent<Renderer>().material;
		}
	}

	void LateUpdate () 
    {
        if(GameController.isStartNow && !GameController.isPaused && !GameController.isLevelFailed)
        {
            transform.position -= new Vector3(0f, 0f, PlayerController.player_speed / 5f);
        }

		if(coneMaterial != null)
		{
			// isGrown picks the direction: the offset rises until it reaches 0.2, then falls until
			// it reaches -0.2.
			if (coneMaterial.mainTextureOffset.y <= 0.2f && !isGrown)
			{			
				coneMaterial.mainTextureOffset += new Vector2(0, Time.deltaTime * 2f);

				if (coneMaterial.mainTextureOffset.y >= 0.2f)
				{			
					isGrown = true;
				}
			}
			else if(coneMaterial.mainTextureOffset.y >= -0.2f && isGrown)
			{
				coneMaterial.mainTextureOffset -= new Vector2(0, Time.deltaTime * 2f);
				if (coneMaterial.mainTextureOffset.y <= -0.2f)
				{			
					isGrown = false;
				}
			}
		}

        if(GameController.isLevelFailed || GameController.isLevelComplete)
        {
            gameObject.SetActive(false);
        }
	}
}
