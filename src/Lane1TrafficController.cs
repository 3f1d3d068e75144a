/*
 * Spawns traffic vehicles in one lane from twelve prefabs loaded at start. Start picks which
 * coroutine to run from the stored side setting and the game mode. SpawnWaves sends same-direction
 * traffic paced by the player's speed, and SpawnWaves2 sends oncoming traffic; both run when side
 * is 2 in a two-way time trial. Each vehicle is parented to this object, so childCount caps how
 * many are alive, and spawning also pauses while the static isInstantiateVehicle flag is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lane1TrafficController : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by every instance. Start sets it true, and InstantiateController
    /// clears it while a vehicle from this lane stays in its trigger.
    /// </summary>
    public static bool isInstantiateVehicle;
    public GameObject[] vehicles;
    public GameObject vehicleGenerationPoint;
    float startWait, spawnWait, waveWait;
    float spawnPos_z;
    bool isInstantiate;
    int index=0;
    int index2 = 0;

	void Start () {
        LoadVehicles();
        isInstantiateVehicle = true;
        startWait = 3.2f;
        spawnWait = 3.5f;
        waveWait = 1.3f;
        // Puts the spawn point 21 units ahead of and 0.16 above the parent, and stores that z so
        // every vehicle starts the same distance out.
        vehicleGenerationPoint.transform.position = transform.parent.position + new Vector3(0, 0.16f, 21.0f);
        spawnPos_z = vehicleGenerationPoint.transform.position.z;
        // SpawnWaves runs unless side is 2; with side 2 it still runs in time trials or in one-way
        // endless mode.
        if ((PlayerPrefs.GetInt("side") == 2 && GameController.isTimeTrial == true) || (GameController.isEndlessMode == true && GameController.isTwoWay == false) || PlayerPrefs.GetInt("side") != 2  )
            StartCoroutine(SpawnWaves());
        if (GameController.isTwoWay == true)
        {
            if (PlayerPrefs.GetInt("side") == 2)
                StartCoroutine(SpawnWaves2());
        }
    }

    IEnumerator SpawnWaves()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            // Each wave makes vehicles.Length attempts, each followed by a spawnWait. A blocked
            // attempt spawns nothing but still waits, and waveWait follows the last attempt.
            for (int i = 0; i < vehicles.Length; i++)
            {
                // The less-or-equal test lets the lane reach one more than the maximum: with a
                // maximum of 3, a spawn is allowed at 3 children, making 4.
                if (transform.childCount <= GameController.maxAllowedVehiclesInLane && Lane1TrafficController.isInstantiateVehicle == true && PlayerController.isAcceleratorPressed == true)
                {
                    int temp = UnityEngine.Random.Range(0, vehicles.Length);

                    // Redraws until the prefab differs from the last one spawned, so no prefab
                    // comes twice in a row. This needs at least two prefabs.
                    while (temp == index)
                    {
                        temp = UnityEngine.Random.Range(0, vehicles.Length);
                    }
                    index = temp;
                    vehicles[index].transform.rotation = Quaternion.Euler(0, 0, 0);
                    Vector3 spawnPosition = new Vector3(transform.position.x, vehicles[index].transform.position.y, spawnPos_z);
                    // Written to the prefab before Instantiate, so the clone's component carries
                    // the prefab's slot number.
                    vehicles[index].GetComponent<AutoContollTraffic>().indexNo = index;
                    GameObject keepItInThisLane = Instantiate(vehicles[index], spawnPosition, Quaternion.identity) as GameObject;

                    keepItInThisLane.transform.parent = this.gameObject.transform;

                    // Faster driving shortens the gap: at 130 the next wait is 2.4 to 2.8 s, and
                    // at 80 or below it is a fixed 3.4 s.
                    if (SpeedoMeter.speed_kmph >= 150)
                        spawnWait = UnityEngine.Random.Range(1.6f, 2.8f);
                    else if (SpeedoMeter.speed_kmph >= 120)
                        spawnWait = UnityEngine.Random.Range(2.4f, 2.8f);
                    else if (SpeedoMeter.speed_kmph < 120 && SpeedoMeter.speed_kmph > 80.0f)
                        spawnWait = UnityEngine.Random.Range(2.7f, 3.0f);
                    else
                        spawnWait = 3.4f;
                    
                }
                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForSeconds(waveWait);
        }
    }

    /// <summary>
    /// Oncoming traffic is rotated 180 degrees, spawns without needing the accelerator, and waits 3
    /// to 5 s after each vehicle; a blocked lane rechecks after whatever spawnWait was last set.
    /// </summary>
    IEnumerator SpawnWaves2()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            for (int i = 0; i < vehicles.Length; i++)
            {
                if (transform.childCount <= GameController.maxAllowedVehiclesInLane && Lane1TrafficController.isInstantiateVehicle == true)
                {
                    int temp = UnityEngine.Random.Range(0, vehicles.Length);

                    // index2 is kept apart from index so that, when both coroutines run, each
                    // avoids repeating only its own last prefab.
                    while (temp == index2)
                    {
                        temp = UnityEngine.Random.Range(0, vehicles.Length);
                    }
                    index2 = temp;
                    vehicles[index2].transform.rotation = Quaternion.Euler(0, 0, 0);
                    Vector3 spawnPosition = new Vector3(transform.position.x, vehicles[index2].transform.position.y, spawnPos_z);
                    GameObject keepItInThisLane = Instantiate(vehicles[index2], spawnPosition, Quaternion.Euler(0f, 180f, 0f)) as GameObject;

                    keepItInThisLane.transform.parent = this.gameObject.transform;
                    spawnWait = UnityEngine.Random.Range(3.0f, 5.0f);
                    // Leaves the for loop after one spawn and its wait, so the wave wait follows
                    // and the spawn rate is one per spawnWait plus waveWait.
                    yield return new WaitForSeconds(spawnWait);
                    break;
                }
                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForSeconds(waveWait);
        }
    }

    void LoadVehicles()
    {
        // The slot order here is the index that SpawnWaves writes to indexNo.
        vehicles = new GameObject[12];
        vehicles[0] = (GameObject)Resources.Load("TrafficVehicle/car2/Beeta", typeof(GameObject));
        vehicles[1] = (GameObject)Resources.Load("TrafficVehicle/car2/Beeta2", typeof(GameObject));
        vehicles[2] = (GameObject)Resources.Load("TrafficVehicle/car2/Blue_Car", typeof(GameObject));
        vehicles[3] = (GameObject)Resources.Load("TrafficVehicle/car2/Blue_Car2", typeof(GameObject));
        vehicles[4] = (GameObject)Resources.Load("TrafficVehicle/car2/Car5_Old", typeof(GameObject));
        vehicles[5] = (GameObject)Resources.Load("TrafficVehicle/car2/Car5_Old2", typeof(GameObject));
        vehicles[6] = (GameObject)Resources.Load("TrafficVehicle/car2/Yellow_Car", typeof(GameObject));
        vehicles[7] = (GameObject)Resources.Load("TrafficVehicle/car2/Yellow_Car2", typeof(GameObject));
        vehicles[8] = (GameObject)Resources.Load("TrafficVehicle/trucks/Blue_Truck", typeof(GameObject));
        vehicles[9] = (GameObject)Resources.Load("TrafficVehicle/trucks/Green_Truck", typeof(GameObject));
        vehicles[10] = (GameObject)Resources.Load("TrafficVehicle/trucks/Orange_Truck", typeof(GameObject));
        vehicles[11] = (GameObject)Resources.Load("TrafficVehicle/trucks/Red_Truck", typeof(GameObject));
    }
}
