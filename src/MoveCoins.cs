/*
 * Scrolls a coin toward the player by a fixed fraction of the player's speed each frame while the
 * race runs. Once the coin has touched the object named Activator and the magnet is active, it
 * also pulls the coin toward a point slightly above and beyond the player. The coin deactivates
 * when the level fails or completes.
 */
using UnityEngine;

public class MoveCoins : MonoBehaviour 
{

	public GameObject player;
	private float player_speed;
	private Vector3 pullOffset;
	private bool isActivated;

	void Start () 
	{
		isActivated = false;
		player = GameObject.FindWithTag ("Player");
		pullOffset = new Vector3 (0f, 0.05f, 0.1f);
	}

	void Update () 
    {
        if (!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed && !GameController.isLevelComplete)
        {
            if (isActivated && PlayerController.isGotMagnet)
            {
                // Pulls only coins still ahead of the player on z and within one unit of it.
                if (transform.position.z > player.transform.position.z && Vector3.Distance(transform.position, player.transform.position) < 1f)
                {
                    transform.position = Vector3.MoveTowards(transform.position, player.transform.position + pullOffset, Time.deltaTime * 9f);
                }
            }

            // Steps by player_speed / 5 per frame, without scaling by frame time.
            transform.position -= new Vector3(0f, 0f, PlayerController.player_speed / 5f);
        }

        if (GameController.isLevelFailed || GameController.isLevelComplete)
        {
            gameObject.SetActive(false);
        }
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.transform.name == "Activator")
		{
			isActivated = true;
		}
	}
}
