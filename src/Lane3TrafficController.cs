/*
 * Spawns traffic prefabs as children of this lane object in endless coroutine waves. Start loads
 * twelve prefabs from Resources, takes the spawn z from vehicleGenerationPoint, and chooses which
 * coroutines to run from the saved "side" value and GameController's mode flags. SpawnWaves sends
 * same-direction traffic whose pacing follows SpeedoMeter.speed_kmph. SpawnWaves2 sends one
 * oncoming vehicle per wave, turned 180 degrees. Both coroutines share spawnWait and the static
 * isInstantiateVehicle gate.
 */
using UnityEngine;
using System.Collections;

//This script will generate waves from 3 lane for the traffic
public class Lane3TrafficController : MonoBehaviour {

	public GameObject[] vehicles ;
	public GameObject vehicleGenerationPoint;//this gameobject will have the respective generation position
	public static bool isInstantiateVehicle; //this will allow us to instantiate vehicles
	private float startWait;//this will allow us to wait for a while before spawning
	private float spawnWait;
	private float waveWait;

	private float spawnPos_z; 

	/// <summary>
	/// These hold the last prefab index each coroutine spawned: index for SpawnWaves, index2 for
	/// SpawnWaves2. The next pick is redrawn until it differs from it, and since both start at 0,
	/// the first vehicle is never prefab 0.
	/// </summary>
	int index;
	int index2;

	void Start ()
	{
		LoadVehicles();
		Lane3TrafficController.isInstantiateVehicle=true;
		startWait = 2f;
		spawnWait = 2.6f;
		waveWait = 0.8f;
		spawnPos_z=vehicleGenerationPoint.transform.position.z;
		// Because && binds tighter, this reads as side != 1 || isTimeTrial || (isEndlessMode &&
		// !isTwoWay). With side 1, time trial on and two-way on, this condition and the next both
		// hold, so both coroutines run and overwrite the same spawnWait.
		if(PlayerPrefs.GetInt("side")!=1 ||  GameController.isTimeTrial || GameController.isEndlessMode && !GameController.isTwoWay )
		StartCoroutine (SpawnWaves ());
		if(GameController.isTwoWay && PlayerPrefs.GetInt("side") == 1)
		{
			StartCoroutine(SpawnWaves2());
		}
	}
	void Update()
	{
	}
	IEnumerator SpawnWaves()
	{
		yield return new WaitForSeconds (startWait);
		while(true)
		{
			// Each wave has vehicles.Length - 1 = 11 slots, and each slot spawns at most one
			// vehicle before waiting. A slot that fails the gate still waits the last spawnWait.
			for(int i=0;i<vehicles.Length-1;i++)
			{
				if(transform.childCount<=GameController.maxAllowedVehiclesInLane && Lane3TrafficController.isInstantiateVehicle && PlayerController.isAcceleratorPressed)
				{
					int temp = Random.Range (0, vehicles.Length);
					while(temp == index)
					{
						temp = Random.Range(0,vehicles.Length);
					}
					index = temp;
					vehicles[index].transform.rotation = Quaternion.Euler(0,0,0);
					Vector3 spawnPosition = new Vector3(this.transform.position.x,vehicles[index].transform.position.y,spawnPos_z);
					// This is written on the prefab's AutoContollTraffic before cloning;
					// SpawnWaves2 never sets it.
					vehicles[index].GetComponent<AutoContollTraffic>().indexNo = index;
					(Instantiate(vehicles[index],spawnPosition,Quaternion.identity )as GameObject).transform.parent = this.gameObject.transform;
					// The wait before the next slot comes from the current speed: at or above 150
					// km/h it is 1.8–3.4 s, from 120 it is 2.5–3 s, above 80 and under 120 it is
					// 2.2–3.6 s, and otherwise 3.4–4.5 s. At exactly 80 km/h the last range
					// applies.
					if(SpeedoMeter.speed_kmph >=150 )
					{
						spawnWait = Random.Range(1.8f,3.4f);
					}
					else if(SpeedoMeter.speed_kmph >=120)
					{
						spawnWait = Random.Range(2.5f,3f);
					}
					else if(SpeedoMeter.speed_kmph <120 && SpeedoMeter.speed_kmph>80)
					{
						spawnWait = Random.Range(2.2f,3.6f);
					}
					else
					{
						spawnWait = Random.Range(3.4f,4.5f);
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
				// Unlike SpawnWaves, this gate ignores the accelerator, so oncoming traffic keeps
				// arriving while the player stands still.
				if(transform.childCount<=GameController.maxAllowedVehiclesInLane && Lane3TrafficController.isInstantiateVehicle)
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
					spawnWait = Random.Range (3f,6f);
					yield return new WaitForSeconds (spawnWait);
					// After one spawn and its 3–6 s wait the for loop ends, so each wave holds a
					// single oncoming vehicle followed by waveWait. A failed gate instead waits
					// spawnWait and moves on to the next slot.
					break;
				}
				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
		}
	}
	void LoadVehicles ()
	{
		// The order is fixed, with cars in slots 0–7 and trucks in 8–11. Values stored in indexNo
		// point into this order.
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
