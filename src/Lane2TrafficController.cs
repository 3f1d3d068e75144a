/*
 * Spawns traffic in a second lane with the same structure as the lane 1 controller but its own
 * timings: a 6 s start delay, a 4 s initial gap and 0.8 s between waves. Start chooses
 * same-direction SpawnWaves or oncoming SpawnWaves2 from the side setting and game mode; both run
 * when side is 2 in a two-way time trial. Vehicles are parented to this object, so childCount caps
 * the live count. The static isInstantiateVehicle flag, cleared by InstantiateController's
 * trigger, pauses spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lane2TrafficController : MonoBehaviour {

    /// <summary>
    /// Static and shared by every instance. Start sets it true, and InstantiateController's trigger
    /// callbacks clear and restore it for vehicles parented to a Lane2 object.
    /// </summary>
    public static bool isInstantiateVehicle;
    public GameObject[] vehicles;
    public GameObject vehicleGenerationPoint;
    public int childCount;
    float startWait, spawnWait, waveWait;
    float spawnPos_z;
    int index = 0;
    int index2 = 0;

    void Start()
    {
        LoadVehicles();
        isInstantiateVehicle = true;
        startWait = 6.0f;
        spawnWait = 4.0f;
        waveWait = 0.8f;
        
        // The spawn z comes from wherever the generation point sits in the scene; unlike lane 1,
        // it is not repositioned here.
        spawnPos_z = vehicleGenerationPoint.transform.position.z;
        // SpawnWaves runs unless side is 2; with side 2 it still runs in time trials or in one-way
        // endless mode.
        if ((PlayerPrefs.GetInt("side") == 2 && GameController.isTimeTrial == true) || (GameController.isEndlessMode == true && GameController.isTwoWay == false) || PlayerPrefs.GetInt("side") != 2)
            StartCoroutine(SpawnWaves());
       
        if (GameController.isTwoWay == true)
        {
            if ((PlayerPrefs.GetInt("side") == 2))
                StartCoroutine(SpawnWaves2());
        }
    }

    IEnumerator SpawnWaves()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            // A wave is vehicles.Length attempts, each followed by spawnWait whether or not a
            // vehicle appeared, then waveWait.
            for (int i = 0; i < vehicles.Length; i++)
            {
                // With a maximum of 3, a spawn is still allowed at 3 children, so the lane can
                // hold 4. The accelerator must be held for same-direction traffic.
                if (transform.childCount <= GameController.maxAllowedVehiclesInLane && Lane2TrafficController.isInstantiateVehicle == true && PlayerController.isAcceleratorPressed == true)
                {
                    int temp = UnityEngine.Random.Range(0, vehicles.Length);

                    // Redraws until the prefab differs from the previous one. This needs at least
                    // two prefabs.
                    while (temp == index)
                    {
                        temp = UnityEngine.Random.Range(0, vehicles.Length);
                    }
                    index = temp;
                    vehicles[index].transform.rotation = Quaternion.Euler(0, 0, 0);
                    
                    Vector3 spawnPosition = new Vector3(transform.position.x, vehicles[index].transform.position.y, spawnPos_z);
                    // Set on the prefab before cloning, so the new vehicle's component carries its
                    // slot number.
                    vehicles[index].GetComponent<AutoContollTraffic>().indexNo = index;
                    GameObject keepItInThisLane = Instantiate(vehicles[index], spawnPosition, Quaternion.identity) as GameObject;
                    keepItInThisLane.transform.parent = this.gameObject.transform;
                    // Tiers by speed: at 150 or more the wait is 1.5 to 3.5 s, at 120 to 150 it is
                    // 2.0 to 3.0 s, and above 80 it is 2.4 to 3.5 s. At 80 or below it is 3.6 to
                    // 4.2 s, so a 100 km/h player gets 2.4 to 3.5 s.
                    if (SpeedoMeter.speed_kmph >= 150)
                        spawnWait = UnityEngine.Random.Range(1.5f, 3.5f);
                    else if (SpeedoMeter.speed_kmph >= 120)
                        spawnWait = UnityEngine.Random.Range(2.0f, 3.0f);
                    else if (SpeedoMeter.speed_kmph < 120 && SpeedoMeter.speed_kmph > 80.0f)
                        spawnWait = UnityEngine.Random.Range(2.4f, 3.5f);
                    else
                        spawnWait = UnityEngine.Random.Range(3.6f, 4.2f);
                }
            
                yield return new WaitForSeconds(spawnWait);
            }
            yield return new WaitForSeconds(waveWait);
        }
    }

    /// <summary>
    /// Oncoming traffic is rotated 180 degrees, spawns without needing the accelerator, and waits 3
    /// to 5.5 s after each vehicle; a blocked lane rechecks after whatever spawnWait was last set.
    /// </summary>
    IEnumerator SpawnWaves2()
    {
        yield return new WaitForSeconds(startWait);
        while (true)
        {
            for (int i = 0; i < vehicles.Length; i++)
            {
                if (transform.childCount <= GameController.maxAllowedVehiclesInLane && Lane2TrafficController.isInstantiateVehicle == true)
                {
                    int temp = UnityEngine.Random.Range(0, vehicles.Length);

                    // A separate last-prefab index, so oncoming and same-direction spawns each
                    // avoid only their own repeat.
                    while (temp == index2)
                    {
                        temp = UnityEngine.Random.Range(0, vehicles.Length);
                    }
                    index2 = temp;
                    vehicles[index2].transform.rotation = Quaternion.Euler(0, 0, 0);
                    Vector3 spawnPosition = new Vector3(transform.position.x, vehicles[index2].transform.position.y, spawnPos_z);
                    GameObject keepItInThisLane = Instantiate(vehicles[index2], spawnPosition, Quaternion.Euler(0f, 180f, 0f)) as GameObject;
                    keepItInThisLane.transform.parent = this.gameObject.transform;
                    spawnWait = UnityEngine.Random.Range(3.0f, 5.5f);
                    // Ends the pass after one vehicle and its wait, so each wave spawns at most once
                    // before waveWait.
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
