/*
 * Letter pickup: when the player touches it, the first character of this object's name is appended
 * to the letter string of the bar script for scene 7, 39 or 40. The pickup is then destroyed, so
 * it counts only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollectSolvorix:MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.transform.tag == "Player") {
			if (SceneManager.GetActiveScene ().name == "7") {
				BikeBar7.achievedTargetLabel += transform.name.Substring (0, 1);
				BikeBar7.achievedTargetLabel.Trim ();
			}
			if (SceneManager.GetActiveScene ().name == "39") {
				BikeBar39.achievedTargetLabel += transform.name.Substring (0, 1);
				BikeBar39.achievedTargetLabel.Trim ();
			}
			if (SceneManager.GetActiveScene ().name == "40") {
				BikeBar40.achievedTargetLabel += transform.name.Substring (0, 1);
				BikeBar40.achievedTargetLabel.Trim ();
			}
			Destroy (gameObject);
		}
		
	}
	
}
