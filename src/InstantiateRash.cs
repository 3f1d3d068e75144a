using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Drops the listed pickups in order in front of this object while the bike is going fast.
/// </summary>
public class InstantiateRash : MonoBehaviour
{

	public GameObject collectables;
	public FuelScreenBoundary boundary;
	public List<GameObject> rash;

	float t;

	void Start ()
	{

	}
	

	void Update ()
	{
	
		// The random wait is drawn again every frame, so the delay lands anywhere from 6 to under
		// 10 seconds. The timer runs only while the bike is fast, so a wait that ends drops a letter.
		if (rash.Count > 0 && SpeedoMeter.speed_kmph > 80f && WaitForSeconds_ (Random.Range (6, 10))) {
			float x=Random.Range(boundary.xMin,boundary.xMax);
			// The x is scaled down by 1000 from the boundary range, and z is 3.5 units ahead.
			GameObject collectableRash = Instantiate(rash[0], new Vector3 (x/1000, rash[0].transform.localPosition.y, this.transform.localPosition.z + 3.5f), Quaternion.identity) as GameObject;
			collectableRash.transform.parent = collectables.transform;
			rash.RemoveAt(0);
		}
	}

	/// <summary>
	/// Frame timer that returns true once when enough time has built up, then starts over from
	/// zero.
	/// </summary>
	bool WaitForSeconds_ (float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
	
		if (t >= waitingTimeInSeconds) {
			t = 0f;
			return true;
		}
		return false;
	}
}
