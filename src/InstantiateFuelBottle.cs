/*
 * Spawns fuel bottles under the collectables parent while the player drives at 80 km/h or more,
 * one per 5 seconds of such driving, as long as maxAllowedFuel stays positive. Start sets that
 * limit to 10 and resets the collectedFuels count that BikeBar4 reads.
 */
using UnityEngine;

public class InstantiateFuelBottle : MonoBehaviour
{
	public static int maxAllowedFuel;
	public static int collectedFuels;

	public GameObject fuelBottle;
	
	public GameObject collectables;
	public FuelScreenBoundary boundary;
	
	float t;

	void Start ()
	{
		maxAllowedFuel = 10;
		collectedFuels = 0;
	}
	
	
	void Update ()
	{
		if (SpeedoMeter.speed_kmph >= 80 && maxAllowedFuel > 0) {
			if (WaitForSeconds_ (5)) {
				int r = UnityEngine.Random.Range (boundary.xMin, boundary.xMax);
				maxAllowedFuel--;
				// Boundary values are in thousandths. With xMin -1500 and xMax 1500, x runs from
				// -1.5 to just under 1.5, because the int Random.Range excludes its maximum.
				GameObject cloneInstance = Instantiate (fuelBottle, new Vector3 ((float)r / 1000, transform.localPosition.y, transform.localPosition.z + 1.5f), Quaternion.identity) as GameObject;
				cloneInstance.transform.parent = collectables.transform;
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


[System.Serializable]
public class FuelScreenBoundary
{
	public int xMin;
	public int xMax;

}
