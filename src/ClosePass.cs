/*
 * Keeps a trigger just behind the player, 0.06 back on z, with the player's x. A vehicle leaving
 * the trigger counts as a close pass only above 70 kmph and only while the level is neither
 * complete nor failed. Vehicles that enter below z 0.74 are destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClosePass : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can read the tally. Start sets it back to zero for each level.
	/// </summary>
	public static int countClosePass;
	GameObject player;
	float offset;
	public GameObject addedTimer;
	// Use this for initialization
	void Start () {
		countClosePass=0;
		player=GameObject.FindGameObjectWithTag("Player");
		offset=-0.06f;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos=new Vector3(player.transform.position.x,transform.position.y,player.transform.position.z +offset);
		transform.position=pos;
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag=="Vehicle" && SpeedoMeter.speed_kmph > 70f && !GameController.isLevelComplete && !GameController.isLevelFailed)
		{
			countClosePass++;
			// Spawns the timer popup at the prefab's own position.
			Instantiate(addedTimer,addedTimer.transform.position,Quaternion.identity);
			// Only scenes 8, 16, 24 and 29 also add one second to sec_display.secLeft for each
			// close pass.
			if(SceneManager.GetActiveScene().name=="8" || SceneManager.GetActiveScene().name=="16" || SceneManager.GetActiveScene().name=="29" || SceneManager.GetActiveScene().name=="24")
			{
				sec_display.secLeft+=1;
			}
			print("close pass");
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Vehicle")
		{
			if(other.transform.position.z < 0.74f)
			{
				other.gameObject.GetComponent<VehicleConroller>().vehicle_speed=-1;
				Destroy(other.gameObject);
			}
		}
	}

}
