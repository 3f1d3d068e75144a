using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns the listed letter prefabs in list order while speed exceeds 70 km/h. Each prefab is
/// removed from the list once placed, so it is placed at most once.
/// </summary>
public class InstantiateSolvorix : MonoBehaviour
{
	public static int maxAllowedFuel;
	public static int collectedFuels;

	
	public GameObject collectables;
	public FuelScreenBoundary boundary;

	public List<GameObject> solvorix;

	float t;




	// Use this for initialization
	void Start ()
	{
		maxAllowedFuel = 10;
		collectedFuels = 0;
	}
	
	
	void Update ()
	{
		if (SpeedoMeter.speed_kmph > 70 && solvorix.Count > 0) {
			// The wait is redrawn as 6 to 9 on every frame. A spawn therefore fires on the first
			// frame whose draw is not above the accumulated time: never before 6 seconds, and
			// always by 9.
			if (WaitForSeconds_ (UnityEngine.Random.Range (6, 10))) {
				int r = UnityEngine.Random.Range (boundary.xMin, boundary.xMax);
				
				// The height comes from the prefab's own local y, and z sits 3.5 ahead of this
				// spawner's local z.
				GameObject cloneInstance = Instantiate (solvorix [0], new Vector3 ((float)r / 1000, solvorix [0].transform.localPosition.y, transform.localPosition.z + 3.5f), Quaternion.identity) as GameObject;
				cloneInstance.transform.parent = collectables.transform;
				solvorix.RemoveAt (0);
			}
			
		}
		
	}
	bool WaitForSeconds_ (float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
		if (t >= waitingTimeInSeconds) {
			t = 0;
			return true;
		} else {
			return false;
		}
	}
	
}
