/*
 * Drives the player vehicle by reading static input flags (accelerator, brake, pushing against a
 * screen edge) and easing player_speed toward a target each frame with Mathf.Lerp. Trigger and
 * collision callbacks collect pickups, decide at the finish whether the level is completed or
 * failed, and turn a crash into a ragdoll. Most shared game state is kept in public static fields.
 * Start resets those fields because static values outlive a scene load. Awake runs before Start
 * and loads the audio and finds the bars and layers that Start and later frames use. The shield,
 * booster and magnet each count up their own static elapsed time and drive a fill bar until they
 * expire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Forward distance per frame in world units, not km/h; some branches add it straight to the Z
	/// position.
	/// </summary>
	public static float player_speed = 0f;
	/// <summary>
	/// Backward drift per frame after a crash, set in OnCollisionEnter and clamped there to between
	/// 0.1 and 0.3.
	/// </summary>
	public static float collided_vehicle_speed =0f;
    /// <summary>
    /// Static copy of top speed, set in Start and when the booster raises or restores it; the edge
    /// slowdown in Update changes max_player_speed without touching this copy.
    /// </summary>
    public static float max_player_speed2;   
    public static bool isBrakePressed = false;
	public static bool isAcceleratorPressed = false;
	public static bool isDestroyPlayer = false;
	public static bool isRoadEndsHere = false;
    public static bool isGotGiftBox = false;
    public static bool useBoosterNow = false;
    public static bool isGotShield = false;
    public static bool isGotBooster = false;
    public static bool isGotMagnet = false;

	public GameObject character;       
    /// <summary>
    /// Current top speed, lowered near screen edges and raised while boosted; both changes are
    /// undone by resetting it to savedMaxSpeed.
    /// </summary>
    public float max_player_speed;
	public float speed;
    public PlayerScreenBoundary playerBoundary;
    public static int thisLevelCoins;
    public static int thisLevelCash;
    public static int countSmashedVehicles;
    /// <summary>
    /// Start overwrites these inspector values with 15, 15 and 20 seconds.
    /// </summary>
    public int durationForBooster;
    public int durationForShield;
    public int durationForMagnet;
    private GameObject powerUpsParticle;
    private GameObject coinParticle;
    private Transform[] wheels;
    private float refCurrVelocity;
    /// <summary>
    /// Baseline top speed captured in Start, used to undo the edge cut and the boost.
    /// </summary>
    private float savedMaxSpeed;
    private Rigidbody rigidBody;
    public Rigidbody[] charRigid;
    private Collider[] charColliders;
    /// <summary>
    /// Elapsed seconds of each power-up timer; they count up from zero and are compared against the
    /// durations.
    /// </summary>
    public static float shieldDuration = 0.0f;
    public static float boosterRemainedDuration = 0f;
    public static float magnetDuration = 0f;
    /// <summary>
    /// Set once the X position freeze is lifted, so Update does that only once; cleared while
    /// crashed.
    /// </summary>
    private bool isUnFreezed;
    public Collider[] playerCollider;

    public GameObject shieldBar;
    public GameObject boosterBar;
    public GameObject magnetBar;
    public GameObject shieldProtectionLayer;
    public GameObject boosterProtectionLayer;
    private UISprite shieldSprite;
    private UISprite boosterSprite;
    private UISprite magnetBarSprite;

    private AudioSource audioS;
    private AudioSource shieldBlastAudioS;
    private AudioClip powerClip;
    private AudioClip playerDestroyClip;
    private AudioClip shieldBlastClip;
    public AudioSource[] audioSourceArray;

    private MultiTouchScript multiTouchScript;

    /// <summary>
    /// Runs before Start, so the audio sources and the bar and layer objects found here exist when
    /// Start reads their sprites. The character's ragdoll parts begin kinematic and as triggers, so
    /// they ride along without physics until a crash changes both.
    /// </summary>
    void Awake()
    {
        AudioLoader();
        shieldBar = GameObject.Find("ShieldBar");
        boosterBar = GameObject.Find("BoosterBar");
        magnetBar = GameObject.Find("MagnetBar");
        shieldProtectionLayer = transform.FindChild("Capsule").gameObject;
        boosterProtectionLayer = transform.FindChild("BoosterLayer").gameObject;
        charRigid = character.GetComponentsInChildren<Rigidbody>();
        charColliders = character.GetComponentsInChildren<Collider>();

        foreach ( Rigidbody r  in charRigid){            
            r.isKinematic = true;            
        }
        foreach (Collider c in charColliders)
        {
            c.isTrigger = true;
        }


        print("1111=" + SceneManager.GetActiveScene().name);


    }

    /// <summary>
    /// Static fields keep their values across scene loads, so every one is reset here; otherwise a
    /// new level would start with the last level's coins, flags and timers.
    /// </summary>
    void Start()
    {       
        thisLevelCoins = 0;
        thisLevelCash = 0;
        countSmashedVehicles = 0;
        shieldProtectionLayer.SetActive(false);
        boosterProtectionLayer.SetActive(false);
        collided_vehicle_speed = 0f;
        refCurrVelocity = 0f;
        player_speed = 0f;
        magnetDuration = 0f;
        isAcceleratorPressed = false;
        isBrakePressed = false;
        isDestroyPlayer = false;      
        rigidBody = GetComponent<Rigidbody>();
        isUnFreezed = false;
        isRoadEndsHere = false;
        multiTouchScript = GetComponent<MultiTouchScript>();
        max_player_speed2 = max_player_speed;  
        isGotShield = false;
        isGotBooster = false;
        useBoosterNow = false;
        isGotMagnet = false;
        playerCollider = GetComponents<Collider>();
        savedMaxSpeed = max_player_speed;
        durationForBooster = 15;
        durationForShield = 15;
        durationForMagnet =  20;
        shieldSprite = shieldBar.GetComponent<UISprite>();
        boosterSprite = boosterBar.GetComponent<UISprite>();
        magnetBarSprite = magnetBar.GetComponent<UISprite>();
        boosterBar.transform.gameObject.SetActive(false);
        shieldBar.transform.gameObject.SetActive(false);
        magnetBar.transform.gameObject.SetActive(false);        
        powerUpsParticle = transform.FindChild("PowerUpsParticle").gameObject;
        coinParticle = transform.FindChild("CoinParticle").gameObject;      
       
        // Iterating a Transform gives only direct children, and at most two Wheel-tagged ones are
        // stored; rotateWheels skips empty slots.
        wheels = new Transform[2];
        int i = 0;
        foreach (Transform child in transform)
        {
            if (child.transform.tag == "Wheel")
            {
                wheels[i] = child.transform;
                i++;
            }
        }
        isGotGiftBox = false;
        shieldDuration = 0.0f;
        boosterRemainedDuration = 0f;
        magnetDuration = 0f;
    }

    void Update()
    {

        // A failure without a crash, such as missing a finish target, eases speed to zero and
        // moves the now kinematic body forward by hand, player_speed / 10 units per frame.
        if (GameController.isLevelFailed && !isDestroyPlayer && GameController.isStartNow)
        {
            player_speed = Mathf.Lerp(player_speed, 0f, Time.deltaTime * 2);
            rigidBody.isKinematic = true;
            transform.position += new Vector3(0f, 0f, player_speed / 10);          
        }

        if(!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed)
        {
	        speed = player_speed;
          
            if (isDestroyPlayer)
            {              
                // While crashed, the body is frozen and pushed back along Z by
                // collided_vehicle_speed each frame, while speed eases toward a tenth of top
                // speed.
                rigidBody.constraints = RigidbodyConstraints.FreezeAll;
                transform.position -= new Vector3(0f, 0f, collided_vehicle_speed);
                player_speed = Mathf.Lerp(player_speed, (max_player_speed / 10f), Time.deltaTime * 3f);
                isBrakePressed = false;
                isUnFreezed = false;
            }
            else if(!isUnFreezed)
            {
                // Clears only the X position freeze bit and keeps the other constraints, so
                // steering can move the body sideways again.
                rigidBody.constraints &= ~RigidbodyConstraints.FreezePositionX;
                isUnFreezed = true;
                isRoadEndsHere = false;
            }


            if (!GameController.isLevelComplete)
            {
                // Lerp moves a fraction t of the gap per frame. At 60 fps, deltaTime / 5 is about
                // 0.0033, so with top speed 0.9 a speed of 0.2 becomes about 0.2023 on the next
                // frame.
                if (!isBrakePressed && isAcceleratorPressed && !isDestroyPlayer && !isRoadEndsHere)
                {
                    if (!useBoosterNow)
                    {
                        // With top speed 0.9, speeds below 0.3 use deltaTime / 5, speeds from 0.3
                        // to 0.6 use deltaTime / 9, and higher speeds use deltaTime / 6, so the
                        // middle band gains speed most slowly.
                        if (player_speed < (max_player_speed / 3))
                        {
                            player_speed = Mathf.Lerp(player_speed, max_player_speed, Time.deltaTime / 5f);
                        }

                        else if (player_speed < max_player_speed / 1.5f)
                        {
                            player_speed = Mathf.Lerp(player_speed, max_player_speed, Time.deltaTime / 9f);
                        }

                        else if (player_speed <= max_player_speed || player_speed > max_player_speed)
                        {
                            player_speed = Mathf.Lerp(player_speed, max_player_speed, Time.deltaTime / 6f);
                        }

                    }

                    if (useBoosterNow)
                    {
                        // While boosting, speed eases with deltaTime / 2, which is 2.5 times the
                        // step of the lowest normal band.
                        player_speed = Mathf.Lerp(player_speed, max_player_speed, Time.deltaTime / 2f);   
                    }

                }

                else if (!isBrakePressed && !isAcceleratorPressed)
                {
                    // Coasting eases toward 0.15 and braking toward 0.13, so speed never falls to
                    // zero while playing. Braking also applies when the accelerator is held,
                    // because the accelerate branch needs the brake released.
                    player_speed = Mathf.Lerp(player_speed, 0.15f, Time.deltaTime);
                }


                if (isBrakePressed)
                {
                    player_speed = Mathf.Lerp(player_speed, 0.13f, Time.deltaTime * 2);
                }
            }


            if (GameController.isLevelComplete)
            {
                // Finishing the level eases speed to zero and moves the kinematic body forward by
                // hand, the same way as a non-crash failure.
                player_speed = Mathf.Lerp(player_speed, 0f, Time.deltaTime);
                rigidBody.isKinematic = true;
                transform.position += new Vector3(0f, 0f, player_speed / 10f);                        	
            }

            // The flag is set only when the body is at or past a bound and steering further that
            // way. The first two branches need the flag clear, so a set flag is cleared on the
            // next frame, and held at an edge it alternates from frame to frame.
            if (!isRoadEndsHere && transform.position.x <= playerBoundary.xMin && multiTouchScript.isMoveToLeft)
            {
                isRoadEndsHere = true;                   
            }

            else if (!isRoadEndsHere && transform.position.x >= playerBoundary.xMax && multiTouchScript.isMoveToRight)
            {
                isRoadEndsHere = true;                   
            }

            else if(isRoadEndsHere)
            {
                isRoadEndsHere = false;
            }


            if(isRoadEndsHere && isAcceleratorPressed)
            {                
                 // Holding the accelerator against an edge eases speed toward a third of top
                 // speed.
                 player_speed = Mathf.Lerp(player_speed, max_player_speed / 3f, Time.deltaTime);                             
            }


            // Above 30 km/h without a shield, being at an edge cuts top speed by a third, for
            // example from 0.9 to 0.6.
            if(isRoadEndsHere && SpeedoMeter.speed_kmph > 30f && !isDestroyPlayer && !isGotShield && max_player_speed != max_player_speed - max_player_speed / 3)
            {
                max_player_speed =  max_player_speed - (max_player_speed / 3);
            }

            else if(!isRoadEndsHere && max_player_speed != savedMaxSpeed)
            {
                // This reset also runs while boosting, and the booster step below then adds 0.05
                // again, so a 1.0 baseline ends each boosted frame at 1.05.
                max_player_speed = savedMaxSpeed;
            }

            // WaitForSeconds advances the shield timer and fills its bar. On expiry the player's
            // own colliders are made solid again and the shield visuals are hidden.
            if(isGotShield && WaitForSeconds(durationForShield))
            {
               
                isGotShield = false;
                foreach (Collider c in playerCollider)
                {
                    c.isTrigger = false;
                }
                shieldProtectionLayer.SetActive(false);
                shieldBar.transform.gameObject.SetActive(false);
            }

           
                // The magnet lasts durationForMagnet seconds, as its bar shows. This timer is not
                // reset here either.
                if(isGotMagnet && DeactiveMagnet(durationForMagnet))
                {
                    isGotMagnet = false;
                }
            

            // Wait_PlayerIsBoosted clears useBoosterNow and restores top speed by itself, so this
            // block handles only flags and visuals. It runs before the bump below, so an expiry
            // this frame is not undone.
            if(useBoosterNow && Wait_PlayerIsBoosted(durationForBooster))
            {
                isGotBooster = false;
                boosterBar.transform.gameObject.SetActive(false);
                boosterProtectionLayer.SetActive(false);
            }

            // The boost adds 0.05 to top speed only once, while it still equals the baseline.
            // Wait_PlayerIsBoosted sets it back to the baseline when the boost ends.
            if(useBoosterNow && max_player_speed == savedMaxSpeed)
            {
                max_player_speed += 0.05f;
                max_player_speed2 = max_player_speed;
                if(!boosterProtectionLayer.activeInHierarchy)
                {
                    boosterProtectionLayer.SetActive(true);    
                }
              
            }
        rotateWheels();
        }


        // The X clamp runs every frame, even while paused or finished, so the body never leaves
        // the playerBoundary range.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, playerBoundary.xMin, playerBoundary.xMax),transform.position.y,transform.position.z);
      
    }



    /// <summary>
    /// Pickups are recognised by tag and the finish and tunnel markers by object name; each check
    /// is independent.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Coin")
        {
            thisLevelCoins += 1;


            // Sound plays only when the stored "sound" value is exactly 2; any other value,
            // including 0 for an unset key, stays silent.
            if (PlayerPrefs.GetInt("sound") == 2)
            {
                other.gameObject.GetComponent<AudioSource>().Play();
            }
                                                         
            coinParticle.GetComponent<ParticleSystem>().Play();
            // The coin is hidden instead of destroyed, which lets its own AudioSource, just
            // started, keep playing.
            other.gameObject.GetComponent<MeshRenderer>().enabled = false;
            
        }

        if(other.transform.tag == "CoinBox")
        {
            isGotGiftBox = true;
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {              
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }


        if(other.transform.tag == "SpinWheel")
        {
            // GetInt returns 0 for a missing key, so the first pickup stores 1; these counts
            // persist between sessions.
            PlayerPrefs.SetInt("spinwheel", PlayerPrefs.GetInt("spinwheel") + 1);
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }


        if(other.transform.tag == "Booster")
        {           
            PlayerPrefs.SetInt("booster" , PlayerPrefs.GetInt("booster") + 1);
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }


        if (other.transform.tag == "Shield")
        {
            PlayerPrefs.SetInt("shield" , PlayerPrefs.GetInt("shield") + 1);
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }

        if(other.gameObject.tag == "Vehicle" && PlayerController.isGotShield)
        {
            // isBlastNow makes each vehicle count once, even if its trigger is entered again.
            if (!other.gameObject.GetComponent<VehicleConroller>().isBlastNow)
            {

            other.gameObject.GetComponent<VehicleConroller>().isBlastNow = true;
            countSmashedVehicles += 1;

                if (PlayerPrefs.GetInt("sound") == 2)
                {
                    shieldBlastAudioS.Play();
                }

                // Scene "6" also feeds its own smashed-vehicle counter.
                if (SceneManager.GetActiveScene().name == "6")
                {
                    BikeBar6.smashedVehicles += 1;
                }
            }
        }
        if (other.transform.tag == "Magnet")
        {
            PlayerPrefs.SetInt("magnet" , PlayerPrefs.GetInt("magnet") + 1);
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }

        if(other.transform.tag == "Fuel")
        {
            print("enter..fuel");
            InstantiateFuelBottle.collectedFuels += 1;
            powerUpsParticle.GetComponent<ParticleSystem>().Play();

            if (PlayerPrefs.GetInt("sound") == 2)
            {
                audioS.clip = powerClip;
                audioS.Play();
            }
            Destroy(other.gameObject);
        }

        // The two state checks make the finish decide only once per level.
        if (other.transform.name == "FinishPoint" && !GameController.isLevelFailed && !GameController.isLevelComplete)
        {
            // Scenes not listed here complete on reaching the finish; each listed scene is checked
            // against its target below.
            if (SceneManager.GetActiveScene().name != "21" && 
                SceneManager.GetActiveScene().name != "22" && 
                SceneManager.GetActiveScene().name != "23" && 
                SceneManager.GetActiveScene().name != "24" && 
                SceneManager.GetActiveScene().name != "26" && 
                SceneManager.GetActiveScene().name != "27" && 
                SceneManager.GetActiveScene().name != "28" && 
                SceneManager.GetActiveScene().name != "30" && 
                SceneManager.GetActiveScene().name != "31" && 
                SceneManager.GetActiveScene().name != "32" && 
                SceneManager.GetActiveScene().name != "33" && 
                SceneManager.GetActiveScene().name != "34" && 
                SceneManager.GetActiveScene().name != "35" && 
                SceneManager.GetActiveScene().name != "36" &&
                SceneManager.GetActiveScene().name != "37" &&
                SceneManager.GetActiveScene().name != "38" &&
                SceneManager.GetActiveScene().name != "39" && 
                SceneManager.GetActiveScene().name != "40" &&
                SceneManager.GetActiveScene().name != "16" &&
                SceneManager.GetActiveScene().name != "25")
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "16" && sec_display.startSec - sec_display.secLeft <= 50)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "21" && thisLevelCoins >= 30)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "22" && ClosePass.countClosePass >= 5)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "23" && countSmashedVehicles >= 20)
            {
                GameController.isLevelComplete = true;
            }

            else if(SceneManager.GetActiveScene().name == "24")
            {
                GameController.isLevelComplete = true;
            }

            else if(SceneManager.GetActiveScene().name == "25" && SecDisplayLevel25.surviveSec >= 20)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "26" && ClosePass.countClosePass >= 5)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "27" && countSmashedVehicles >= 30)
            {
                GameController.isLevelComplete = true;
            }

            else if (SceneManager.GetActiveScene().name == "28" && ClosePass.countClosePass >= 10)
            {
                GameController.isLevelComplete = true;
            }

          

          else  if (SceneManager.GetActiveScene().name == "30" && ClosePass.countClosePass >= 5)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "31" && countSmashedVehicles >= 25)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "32" && ClosePass.countClosePass >= 10)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "33" && thisLevelCoins >= 40)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "34" && SecDisplayLevel34.surviveSec >= 30)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "35" && SecDisplayLevel35.surviveSec >= 20 && thisLevelCoins >= 30)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "36" && SecDisplayLevel36.surviveSec >= 30 && thisLevelCoins >= 80)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "37" && SecDisplayLevel37.surviveSec >= 30 && ClosePass.countClosePass >= 5)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "38" && countSmashedVehicles >= 35 && ClosePass.countClosePass >= 15)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "39" && BikeBar39.achievedTargetLabel.Length >= 4)
            {
                GameController.isLevelComplete = true;
            }

          else  if (SceneManager.GetActiveScene().name == "40" && BikeBar40.achievedTargetLabel.Length >= 5 && thisLevelCoins >= 60)
            {
                GameController.isLevelComplete = true;
            }
            else
            {
                // Any listed scene that misses its target fails here; for example, scene "21" with
                // 29 coins ends up in this branch.
                GameController.isLevelFailed = true;
            }


        }

        if (other.transform.name == "TunnelStart")
        {
            CameraController.isInTunnel = true;
            CameraController.isTunnelStarts = true;
        }

        if (other.transform.name == "TunnelEnd")
        {
            // isInTunnel stays true after the end marker; only isTunnelStarts is cleared.
            CameraController.isTunnelStarts = false;
        }

    }
   
    void OnCollisionEnter(Collision otherCol)
    {
        // A crash needs positive speed and no shield, booster, earlier crash, finished level or
        // pause; otherwise contact with traffic has no effect here.
        if (otherCol.gameObject.tag == "Vehicle" || otherCol.gameObject.tag == "Opponent")
        {
            if (SpeedoMeter.speed_kmph > 0f && !isDestroyPlayer && !isGotShield && !GameController.isLevelComplete && !useBoosterNow && !GameController.isPaused)
            { 
                if (PlayerPrefs.GetInt("sound") == 2)
                {
                    audioS.clip = playerDestroyClip;
                    audioS.Play();
                }

                GameController.isLevelFailed = true;
                isDestroyPlayer = true;

                // Detaching the character lets its ragdoll fly free of the vehicle body.
                character.transform.parent = null;
                   
              foreach(Collider c in charColliders)
                {
                    c.isTrigger = false;
                }

                foreach(Rigidbody r in charRigid)
                {
                    r.isKinematic = false;
                    r.mass = 5f;
                    r.drag = 4f;
                    r.angularDrag = 4f;
                    // Launch velocity scales with km/h and frame time; at 90 km/h and 60 fps its
                    // magnitude is about 90 × 0.0167 × 2 ≈ 3.
                    r.velocity = SpeedoMeter.speed_kmph * (transform.forward + transform.up).normalized * Time.deltaTime *2;
                }
      
                rigidBody.constraints &= ~RigidbodyConstraints.FreezePosition;
                rigidBody.constraints &= ~RigidbodyConstraints.FreezeRotation;
                // This assignment replaces the whole mask, so after it only Y position is frozen.
                rigidBody.constraints = RigidbodyConstraints.FreezePositionY;
                rigidBody.drag = 2f;
                rigidBody.angularDrag = 1f;
                GetComponent<Animator>().enabled = false;
                // A sideways-forward impulse of 4 knocks the now free body off its line.
                rigidBody.AddForce((transform.forward + transform.right).normalized * 4f, ForceMode.Impulse);
          

                if (otherCol.gameObject.tag == "Vehicle")
                {
                    // For example, player 1.2 and vehicle 0.2 give 0.2; player 0.3 and vehicle
                    // 0.25 give 0.01, which the clamp raises to 0.1.
                    collided_vehicle_speed = Mathf.Abs((player_speed - otherCol.gameObject.GetComponent<VehicleConroller>().vehicle_speed) / 5f);
                    collided_vehicle_speed = Mathf.Clamp(collided_vehicle_speed, 0.1f, 0.3f);                   
                    otherCol.gameObject.GetComponent<VehicleConroller>().isThisDestroyPlayer = true;                      
                }

            }
        }
    }




    /// <summary>
    /// The fill is computed before time is added, so it trails by one frame. With a 15-second
    /// shield and 6 seconds elapsed, the fill is 1 − 0.4 = 0.6.
    /// </summary>
    bool WaitForSeconds(float waitingTimeInSeconds)
    {
        shieldSprite.fillAmount = 1f - Mathf.InverseLerp(0f, durationForShield, shieldDuration);
        shieldDuration += Time.deltaTime;
        if (shieldDuration >= waitingTimeInSeconds)
        {          
            return true;
        }


        return false;
    }


    /// <summary>
    /// Same timing as the shield. On expiry it also clears useBoosterNow and makes the player's
    /// colliders solid.
    /// </summary>
    bool Wait_PlayerIsBoosted(float waitingTimeInSeconds)
    {      
        boosterSprite.fillAmount = 1f - Mathf.InverseLerp(0f, durationForBooster , boosterRemainedDuration);
        boosterRemainedDuration += Time.deltaTime;    

        if (boosterRemainedDuration >= waitingTimeInSeconds)
        {           
            useBoosterNow = false;
            foreach (Collider c in playerCollider)
            {
                c.isTrigger = false;
            }

            // Back to the baseline, which Update may already have restored this frame, so neither
            // top speed nor its shared copy drifts with each boost.
            max_player_speed = savedMaxSpeed;
            max_player_speed2 = max_player_speed;

            return true;
        }

        return false;
    }


    /// <summary>
    /// Only fills the bar and advances time; Update clears isGotMagnet when this returns true.
    /// </summary>
    bool DeactiveMagnet(float waitingTimeInSeconds)
    {
        magnetBarSprite.fillAmount = 1f - Mathf.InverseLerp(0f, durationForMagnet, magnetDuration);
        magnetDuration += Time.deltaTime;

        if (magnetDuration >= waitingTimeInSeconds)
        {        
            return true;
        }

        return false;
    }


    /// <summary>
    /// Spins each wheel by player_speed × 50 degrees about local X every frame; at 0.9 that is 45
    /// degrees per frame.
    /// </summary>
    void rotateWheels()
    {
        foreach (Transform t in wheels)
        {
            if (t != null)
            {
                t.Rotate(player_speed * 50f, 0f, 0f);
            }
        }
    }

    /// <summary>
    /// Called from Awake, so both sources exist before any trigger or collision plays sound. The
    /// first two AudioSources on the object are taken, which are the two added here unless others
    /// were already there.
    /// </summary>
    void AudioLoader()
    {
        powerClip = (AudioClip)Resources.Load("sound/ENERGY_POWER_ACTIVATED", typeof(AudioClip));
        playerDestroyClip = (AudioClip)Resources.Load("sound/CAR_CRASH2", typeof(AudioClip));
        shieldBlastClip = (AudioClip)Resources.Load("sound/BLAST", typeof(AudioClip));


        gameObject.AddComponent<AudioSource>();
        gameObject.AddComponent<AudioSource>();
        audioSourceArray = GetComponents<AudioSource>();
        audioS = audioSourceArray[0];


        shieldBlastAudioS = audioSourceArray[1];
        

        audioS.playOnAwake = false;
        audioS.loop = false;

        shieldBlastAudioS.playOnAwake = false;
        shieldBlastAudioS.loop = false;
        shieldBlastAudioS.clip = shieldBlastClip;
        shieldBlastAudioS.volume = .4f;
    }  


}
