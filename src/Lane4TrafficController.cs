/*
 * Spawns traffic prefabs as children of this lane object in endless coroutine waves, with slower
 * timing than the three-lane spawner: 8 s before the first wave, 4 s initial spawnWait and 1.5 s
 * between waves. Start loads twelve prefabs, reads the spawn z and uses the "side" setting and
 * GameController flags to start SpawnWaves, SpawnWaves2 or both. SpawnWaves paces same-direction
 * vehicles by speed, while SpawnWaves2 releases one vehicle rotated 180 degrees per wave. Both
 * coroutines share spawnWait and the static isInstantiateVehicle gate.
 */
using UnityEngine;
using System.Collections;

//This script will generate waves from 4 lane for the traffic
public class Lane4TrafficController : MonoBehaviour {
	
	public GameObject[] vehicles ;
	public GameObject vehicleGenerationPoint;//this gameobject will have the respective generation position
	public static bool isInstantiateVehicle; //this will allow us to instantiate vehicles

	private float startWait;//this will allow us to wait for a while before spawning

	private float spawnWait;
	private float waveWait;
	
	private float spawnPos_z; 

	/// <summary>
	/// These hold the previous pick of SpawnWaves (index) and of SpawnWaves2 (index2). A new random
	/// index is redrawn until it differs from the previous one, and since both start at 0, the
	/// first spawn is never prefab 0.
	/// </summary>
	int index;
	int index2;
	void Start ()
	{
		LoadVehicles();
		Lane4TrafficController.isInstantiateVehicle=true;
		startWait = 8f;
		spawnWait = 4f;
		waveWait = 1.5f;
		spawnPos_z=vehicleGenerationPoint.transform.position.z;
		// This evaluates as side != 1 || isTimeTrial || (isEndlessMode && !isTwoWay). For example,
		// side 1 with two-way time trial passes this check and the next one, so both coroutines
		// run at once.
		if(PlayerPrefs.GetInt("side")!=1 || GameController.isTimeTrial || GameController.isEndlessMode && !GameController.isTwoWay )
			StartCoroutine (SpawnWaves ());
		if(GameController.isTwoWay && PlayerPrefs.GetInt("side") == 1)
		{
			StartCoroutine(SpawnWaves2());
		}
	}
	IEnumerator SpawnWaves()
	{
		yield return new WaitForSeconds (startWait);
		while(true)
		{
			// Each wave has vehicles.Length - 2 = 10 slots. Every slot waits spawnWait whether or
			// not it spawned, so a closed gate still paces the loop.
			for(int i=0;i<vehicles.Length-2;i++)
			{
				// A vehicle is only added while the lane has at most maxAllowedVehiclesInLane
				// children, the static gate is open and the accelerator is held.
				if(transform.childCount<=GameController.maxAllowedVehiclesInLane && Lane4TrafficController.isInstantiateVehicle && PlayerController.isAcceleratorPressed)
				{
					int temp = Random.Range (0, vehicles.Length);
					while(temp == index)
					{
						temp = Random.Range(0,vehicles.Length);
					}
					index = temp;
					vehicles[index].transform.rotation = Quaternion.Euler(0,0,0);
					Vector3 spawnPosition = new Vector3(this.transform.position.x,vehicles[index].transform.position.y,spawnPos_z);
					// This is set on the prefab itself, not on the clone, before Instantiate.
					vehicles[index].GetComponent<AutoContollTraffic>().indexNo = index;
					(Instantiate(vehicles[index],spawnPosition,Quaternion.identity )as GameObject).transform.parent = this.gameObject.transform;
					// Speed tiers for the next wait: at or above 150 km/h it is 1.2–4.5 s, from
					// 120 it is 2.4–3 s, above 80 and under 120 it is 2–2.6 s, and anything else,
					// including exactly 80, gives 4–4.6 s.
					if(SpeedoMeter.speed_kmph >=150 )
					{
						spawnWait = Random.Range(1.2f,4.5f);
					}
					else if(SpeedoMeter.speed_kmph >=120)
					{
						spawnWait = Random.Range(2.4f,3f);
					}
					else if(SpeedoMeter.speed_kmph <120 && SpeedoMeter.speed_kmph>80)
					{
						spawnWait = Random.Range(2f,2.6f);
					}
					else
					{
						spawnWait = Random.Range(4f,4.6f);
					}
				}
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
		}
	}
	IEnumerator SpawnWaves2()
	{
		yield return new WaitForSeconds (startWait);
		while(true)
		{
			for(int i=0;i<vehicles.Length;i++)
			{
				// The accelerator is not part of this gate, so oncoming vehicles appear even when
				// the player is stopped.
				if(transform.childCount<=GameController.maxAllowedVehiclesInLane && Lane4TrafficController.isInstantiateVehicle)
				{
					int temp = Random.Range (0, vehicles.Length);
					while(temp == index2)
					{
						temp = Random.Range(0,vehicles.Length);
					}
					index2 = temp;
					vehicles[index2].transform.rotation = Quaternion.Euler(0,0,0);
					Vector3 spawnPosition = new Vector3(this.transform.position.x,vehicles[index2].transform.position.y,spawnPos_z);
					(Instantiate(vehicles[index2],spawnPosition,Quaternion.Euler (0, 180, 0))as GameObject).transform.parent = this.gameObject.transform;
					// Both arguments are ints, so Unity's int Random.Range excludes the maximum
					// and this always returns 4. The oncoming spacing is therefore a fixed 4 s.
					spawnWait = Random.Range (4, 5);
					// One oncoming vehicle per wave, then its wait and the 1.5 s waveWait.
					yield return new WaitForSeconds (spawnWait);
					break;
				}
				// This is reached only when the gate is closed. The slot then waits whatever
				// spawnWait last held, which may be a value written by SpawnWaves.
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
		}
	}
	void LoadVehicles ()
	{
		// The prefabs are listed in a fixed order, with cars in 0–7 and trucks in 8–11.
		vehicles = new GameObject[12];
		vehicles [0] =  Resources.Load ("TrafficVehicle/car2/Beeta", typeof(GameObject)) as GameObject;
		vehicles [1] =  Resources.Load ("TrafficVehicle/car2/Beeta2", typeof(GameObject)) as GameObject;
		vehicles [2] =  Resources.Load ("TrafficVehicle/car2/Blue_Car", typeof(GameObject)) as GameObject;
		vehicles [3] =  Resources.Load ("TrafficVehicle/car2/Blue_Car2", typeof(GameObject)) as GameObject;
		vehicles [4] =  Resources.Load ("TrafficVehicle/car2/Car5_Old", typeof(GameObject)) as GameObject;
		vehicles [5] =  Resources.Load ("TrafficVehicle/car2/Car5_Old2", typeof(GameObject)) as GameObject;
		vehicles [6] =  Resources.Load ("TrafficVehicle/car2/Yellow_Car", typeof(GameObject)) as GameObject;
		vehicles [7] =  Resources.Load ("TrafficVehicle/car2/Yellow_Car2", typeof(GameObject)) as GameObject;
		vehicles [8] =  Resources.Load ("TrafficVehicle/trucks/Blue_Truck", typeof(GameObject)) as GameObject;
		vehicles [9] =  Resources.Load ("TrafficVehicle/trucks/Green_Truck", typeof(GameObject)) as GameObject;
		vehicles [10] =  Resources.Load ("TrafficVehicle/trucks/Orange_Truck", typeof(GameObject)) as GameObject;
		vehicles [11] =  Resources.Load ("TrafficVehicle/trucks/Red_Truck", typeof(GameObject)) as GameObject;
	}
}
