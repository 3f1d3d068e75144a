/*
 * Spawns pickups and coin rows ahead of the player in endless or time-trial mode, and uses its
 * trigger collider to hold back traffic in a lane. On each frame that passes the play-state check,
 * Update advances a separate timer for each pickup type through that type's WaitFor method. When a
 * timer fires, one copy is placed at a random x inside the boundary and that type's stock is
 * counted down. Coins use their own timer and are laid in a row along one of four lanes. Spawned
 * objects go under collectables, and the trigger callbacks set the static isInstantiateVehicle
 * flags the lane traffic controllers read.
 */
using UnityEngine;

[System.Serializable]
public class ShieldScreenBoundary{
    public int xMin,xMax;
}
public class InstantiateController : MonoBehaviour {

    /// <summary>
    /// Per-level stock: each pickup count drops by one per spawn and stops that type at zero, while
    /// maxCoins only seeds coinsTobeGenerated.
    /// </summary>
    public int maxCoins, maxMagnet, maxShield, maxBooster, maxGiftBox, maxSpinWheels;
    public int waitingTimeForCoins;
    /// <summary>
    /// magnetGernerationInterval and waitTimeForShield are redrawn after each spawn to a value
    /// between themselves and 4 or 3 seconds more, so those gaps never shrink; the other waits stay
    /// fixed.
    /// </summary>
    public float magnetGernerationInterval, waitTimeForBooster;
    public float waitTimeForShield;
    public float waitTimeForGiftBox, waitTimeForSpinWheel;
    public GameObject coin, magnet;
    public GameObject lane1, lane2, lane3, lane4;
    public GameObject collectables;
    public GameObject shield;
    public GameObject booster, giftBox, spinWheel;
    public ShieldScreenBoundary boundary;

	public int coinsTobeGenerated;
	bool isGenerateCoins;
    bool youHaveMaget, isGenerateMagnet,isGenerateShield, isGenerateBooster, isGenerateGiftBox, isGenerateSpinWheel;
    int laneNo = 1;
	/// <summary>
	/// Elapsed-time accumulators, one per WaitFor method. Each advances only on frames where Update
	/// reaches its method, so pausing, low speed or a type running out of stock freezes it.
	/// </summary>
	float t2;
    float t;
    float elapsedTimeForShield;
    float elapsedTimeForBooster;
    float elapsedTimeForGiftBox;
    float elapsedTimeForSpinWheel;
    int waittime2;


    int placedCoins1, placedCoins2, placedCoins3, placedCoins4;

    void Start()
    {
        // The coin flag starts true so the first row is laid on the first qualifying frame,
        // without waiting out waitingTimeForCoins.
        isGenerateCoins = true;
        isGenerateMagnet = false;
        isGenerateShield = false;
        isGenerateBooster = false;
        isGenerateGiftBox = false;
        coinsTobeGenerated = maxCoins;
        if (maxCoins == 0)
            isGenerateCoins = false;
    }

	// Update is called once per frame
    void Update()
    {
        // Spawning and timer progress both need all of these: the game started, unpaused, neither
        // won nor lost, the accelerator held, and the speedometer above 70.
        if (GameController.isPaused == false && GameController.isStartNow == true && PlayerController.isAcceleratorPressed == true && GameController.isLevelFailed == false && GameController.isLevelComplete == false && SpeedoMeter.speed_kmph > 70f)
        {
            if (GameController.isEndlessMode == true || GameController.isTimeTrial == true)
            {
                // Stock is taken when the timer fires, and the flag check just below spawns one
                // shield in that same frame.
                if (isGenerateShield == false && maxShield > 0)
                {
                    if (WaitForShield(waitTimeForShield))
                    {
                        isGenerateShield = true;
                        maxShield--;
                    }
                }
                if (isGenerateShield == true)
                {
                    isGenerateShield = false;
                    // The shield takes lane1's y and sits 2 units past lane1's z. The booster,
                    // gift box and spin wheel sit 2.5 past and take y from their own prefab, and
                    // the magnet sits 2.8 past.
                    int genShieldX = Random.Range(boundary.xMin, boundary.xMax);
                    GameObject ShieldInstantiate = Instantiate(shield, new Vector3(genShieldX / 1000f, lane1.transform.localPosition.y, lane1.transform.localPosition.z + 2f), Quaternion.identity) as GameObject;
                    ShieldInstantiate.transform.parent = collectables.transform;

                }
                if (isGenerateBooster == false && maxBooster > 0)
                {
                    if (WaitForBooster(waitTimeForBooster))
                    {
                        isGenerateBooster = true;
                        maxBooster--;
                    }
                }
                if (isGenerateBooster == true)
                {
                    isGenerateBooster = false;
                    int genBoostX = Random.Range(boundary.xMin, boundary.xMax);
                    GameObject boosterInstantiate = Instantiate(booster, new Vector3(genBoostX / 1000f, booster.transform.localPosition.y, lane1.transform.localPosition.z + 2.5f), Quaternion.identity) as GameObject;
                    boosterInstantiate.transform.parent = collectables.transform;
                }
                if (isGenerateGiftBox == false && maxGiftBox > 0)
                {
                    if (WaitForGiftBox(waitTimeForGiftBox))
                    {
                        isGenerateGiftBox = true;
                        maxGiftBox--;
                    }
                }
                if (isGenerateGiftBox == true)
                {
                    isGenerateGiftBox = false;
                    int genGiftBoxX = Random.Range(boundary.xMin, boundary.xMax);
                    GameObject giftBoxInstantiate = Instantiate(giftBox, new Vector3(genGiftBoxX / 1000f, giftBox.transform.localPosition.y, lane1.transform.localPosition.z + 2.5f), Quaternion.identity) as GameObject;
                    giftBoxInstantiate.transform.parent = collectables.transform;
                }
                if (isGenerateSpinWheel == false && maxSpinWheels > 0)
                {
                    if (WaitForSpinWheel(waitTimeForSpinWheel))
                    {
                        isGenerateSpinWheel = true;
                        maxSpinWheels--;
                    }
                }
                if (isGenerateSpinWheel == true)
                {
                    isGenerateSpinWheel = false;
                    int genSpinWheelX = Random.Range(boundary.xMin, boundary.xMax);
                    GameObject spinWheelInstantiate = Instantiate(spinWheel, new Vector3(genSpinWheelX / 1000f, spinWheel.transform.localPosition.y, lane1.transform.localPosition.z + 2.5f), Quaternion.identity) as GameObject;
                    spinWheelInstantiate.transform.parent = collectables.transform;
                }
                            
                // The magnet's stock is taken in the spawn block below rather than when its timer
                // fires.
                if (isGenerateMagnet == false && maxMagnet > 0)
                {
                    if (WaitForMagnet(magnetGernerationInterval))
                    {
                        isGenerateMagnet = true;
                    }
                }
                if (isGenerateMagnet == true)
                {
                    isGenerateMagnet = false;
                    int genMagX = Random.Range(boundary.xMin, boundary.xMax);
                    maxMagnet--;
                    GameObject magnetInstantiate = Instantiate(magnet, new Vector3(genMagX / 1000f, magnet.transform.localPosition.y, lane1.transform.localPosition.z + 2.8f), Quaternion.identity) as GameObject;
                    magnetInstantiate.transform.parent = collectables.transform;
                }
                // The coin timer runs only while coins remain. Once the count has been reset to 4
                // below, it stays at 4, so rows keep coming.
                if (coinsTobeGenerated > 0)
                {
                    if (WaitForSeconds2(waitingTimeForCoins))
                        isGenerateCoins = true;
                }

                if (isGenerateCoins == true)
                {
                    if (PlayerController.isAcceleratorPressed == true)
                    {
                        isGenerateCoins = false;
                        // The int Random.Range excludes its upper bound, so every draw here names
                        // one of lanes 1 to 4.
                        laneNo = Random.Range(1, 5);

                        while (Random.Range(1, 5) == laneNo)
                        {
                            laneNo = Random.Range(1, 5); ;
                        }

                        // Row size is 7 to 10 coins. Example: with 20 left and 8 drawn, 12 remain.
                        // With 6 left and 8 drawn, the row is 6 and the remainder resets to 4.
                        // After that every row is 4 coins, since no draw from 7 to 10 is below 4.
                        int numberOfCoins = Random.Range(7, 11);

                        if (numberOfCoins < coinsTobeGenerated)
                        {
                            coinsTobeGenerated = coinsTobeGenerated - numberOfCoins;
                        }
                        else
                        {
                            numberOfCoins = coinsTobeGenerated;
                            coinsTobeGenerated = 4;
                        }

                        // Each branch lays the row and then zeroes that lane's placed count,
                        // because the generator's loop stops once the count reaches the row size.
                        if (laneNo == 1)
                        {
                            GenerateLane1Coins(numberOfCoins);
                            placedCoins1 = 0;
                        }
                        if (laneNo == 2)
                        {
                            GenerateLane2Coins(numberOfCoins);
                            placedCoins2 = 0;
                        }
                        if (laneNo == 3)
                        {
                            GenerateLane3Coins(numberOfCoins);
                            placedCoins3 = 0;
                        }
                        if (laneNo == 4)
                        {
                            GenerateLane4Coins(numberOfCoins);
                            placedCoins4 = 0;
                        }

                        
                    }

                    
                    
                }

            }
        }
	}

    /// <summary>
    /// While a Vehicle-tagged collider stays inside this trigger, spawning in its lane is blocked.
    /// The lane is matched by the vehicle's parent name, and the lane controllers parent each
    /// spawned vehicle to their own object. The flags are static, so this reaches every controller
    /// of that lane class.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane1")
        {
            Lane1TrafficController.isInstantiateVehicle = false;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane2")
        {
            Lane2TrafficController.isInstantiateVehicle = false;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane3")
        {
            Lane3TrafficController.isInstantiateVehicle = false;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane4")
        {
            Lane4TrafficController.isInstantiateVehicle = false;
        }
    }

    /// <summary>
    /// Reopens the lane when a vehicle leaves. If another vehicle from that lane is still inside,
    /// the next OnTriggerStay closes it again.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane1")
        {
            Lane1TrafficController.isInstantiateVehicle = true;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane2")
        {
            Lane2TrafficController.isInstantiateVehicle = true;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane3")
        {
            Lane3TrafficController.isInstantiateVehicle = true;
        }
        if (other.gameObject.tag == "Vehicle" && other.transform.parent.name == "Lane4")
        {
            Lane4TrafficController.isInstantiateVehicle = true;
        }

    }

    /// <summary>
    /// Coin timer: adds the frame time and returns true once the sum reaches the wait, then
    /// restarts from zero, dropping any overshoot. Example: a 3 s wait with 0.5 s frames fires on
    /// the sixth call.
    /// </summary>
    bool WaitForSeconds2(float waitingTimeInSeconds)
	{
		t2 += Time.deltaTime;
     
		if(t2>=waitingTimeInSeconds)
		{
			t2 = 0;
			return true;
		}
		else
		{
			return false;
		}
	}

    /// <summary>
    /// Fires like WaitForSeconds2 and also moves magnetGernerationInterval to a random value up to
    /// 4 s higher. Update passes that field in, so a 10 s gap becomes 10 to 14 s for the next
    /// magnet.
    /// </summary>
    bool WaitForMagnet(float waitingTimeInSeconds)
    {
        t += Time.deltaTime;
        if (t >= waitingTimeInSeconds)
        {
            t = 0;
            magnetGernerationInterval = Random.Range(magnetGernerationInterval, magnetGernerationInterval + 4);
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Fires like the other waits and redraws waitTimeForShield between its current value and 3 s
    /// more.
    /// </summary>
    bool WaitForShield(float waitingTimeInSeconds)
    {
        elapsedTimeForShield += Time.deltaTime;

        if (elapsedTimeForShield >= waitingTimeInSeconds)
        {
            elapsedTimeForShield = 0;
            waitTimeForShield = Random.Range(waitTimeForShield, waitTimeForShield+3);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The booster, gift box and spin wheel waits reset only their elapsed time, so their intervals
    /// stay as set in the inspector.
    /// </summary>
    bool WaitForBooster(float waitingTimeInSeconds)
    {
        elapsedTimeForBooster += Time.deltaTime;

        if (elapsedTimeForBooster >= waitingTimeInSeconds)
        {
            elapsedTimeForBooster = 0;
            return true;
        }
        else
        {
            return false;
        }
    }
    bool WaitForGiftBox(float waitingTimeInSeconds)
    {
        elapsedTimeForGiftBox += Time.deltaTime;

        if (elapsedTimeForGiftBox >= waitingTimeInSeconds)
        {
            elapsedTimeForGiftBox = 0;
            return true;
        }
        else
        {
            return false;
        }
    }
    bool WaitForSpinWheel(float waitingTimeInSeconds)
    {
        elapsedTimeForSpinWheel += Time.deltaTime;

        if (elapsedTimeForSpinWheel >= waitingTimeInSeconds)
        {
            elapsedTimeForSpinWheel = 0;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Lays up to numberOfCoins coins 0.17 units apart along z from lane1, so 8 coins span z to z +
    /// 1.19. Instantiate takes lane1's local values as world coordinates, and setting the parent
    /// keeps that world position. placedCoins1 must be 0 on entry or the row is cut short.
    /// </summary>
    void GenerateLane1Coins(int numberOfCoins)
    {
        for (int i = 0; placedCoins1 < numberOfCoins && i < numberOfCoins; i++)
        {
            GameObject coinInstantiate = (GameObject)Instantiate(coin, new Vector3(lane1.transform.localPosition.x, lane1.transform.localPosition.y, lane1.transform.localPosition.z + (i * 0.17f)), Quaternion.identity);
            coinInstantiate.transform.parent = collectables.transform;
            placedCoins1++;
        }
    }

    /// <summary>
    /// Same row layout as GenerateLane1Coins, but on lane2 and counted in placedCoins2.
    /// </summary>
    void GenerateLane2Coins(int numberOfCoins)
    {
        for (int i = 0; placedCoins2 < numberOfCoins && i < numberOfCoins; i++)
        {
            GameObject coinInstantiate = (GameObject)Instantiate(coin, new Vector3(lane2.transform.localPosition.x, lane2.transform.localPosition.y, lane2.transform.localPosition.z + (i * 0.17f)), Quaternion.identity);
            coinInstantiate.transform.parent = collectables.transform;
            placedCoins2++;
        }
    }

    void GenerateLane3Coins(int numberOfCoins)
    {
        for (int i = 0; placedCoins3 < numberOfCoins && i < numberOfCoins; i++)
        {
            GameObject coinInstantiate = (GameObject)Instantiate(coin, new Vector3(lane3.transform.localPosition.x, lane3.transform.localPosition.y, lane3.transform.localPosition.z + (i * 0.17f)), Quaternion.identity);
            coinInstantiate.transform.parent = collectables.transform;
            placedCoins3++;
        }

    }

    void GenerateLane4Coins(int numberOfCoins)
    {
        for (int i = 0; placedCoins4 < numberOfCoins && i < numberOfCoins; i++)
        {
            GameObject coinInstantiate = (GameObject)Instantiate(coin, new Vector3(lane4.transform.localPosition.x, lane4.transform.localPosition.y, lane4.transform.localPosition.z + (i * 0.17f)), Quaternion.identity);
            coinInstantiate.transform.parent = collectables.transform;
            placedCoins4++;
        }

    }
}
