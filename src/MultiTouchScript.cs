/*
 * Turns screen touches into driving input and steers the player object by tilting it. Each frame,
 * Update raycasts every touch into the scene and records which control objects named Left, Right,
 * Brake and Accelerator are under a finger. It then sets the left and right flags here and the
 * brake and accelerator flags on PlayerController, and fires each animator trigger once per change
 * through paired played flags. FixedUpdate rotates the body toward a target built from moveFactor
 * and speed, and sets the sideways velocity from that rotation. It then calls MoveToLeft or
 * MoveToRight, which adjust the factors used by the next step. All of this runs only while the
 * GameController flags say play is active, and it relies on Start having found the controls and
 * sparks.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiTouchScript : MonoBehaviour {
	
	/// <summary>
	/// Scales the yaw and roll of the target rotation in FixedUpdate.
	/// </summary>
	public float moveFactor;
	public Animator playerAnimator;
	public bool isMoveToRight;
	public bool isMoveToLeft;
	public LayerMask touchInputMask;
	public GameObject left;
	public GameObject right;
	public GameObject brake;
	public GameObject accelerator;
	
	Quaternion target;
	float rotation_speed;
	Rigidbody rigidBody;
	/// <summary>
	/// factorConstant and speedMultiplier are rewritten by MoveToLeft and MoveToRight after
	/// velocity is applied, so new values take effect on the next physics step.
	/// </summary>
	float factorConstant = 80;
	float speedMultiplier = 1;
	float rotationMultiplier = 3;
	public bool isAccelerometerMode;
	public bool isMannualMode;
	RaycastHit touchHit;
	/// <summary>
	/// Holds the distinct control objects hit by touches this frame, cleared before each touch
	/// pass.
	/// </summary>
	List<GameObject> touchList = new List<GameObject>();
	GameObject sparkLeft;
	GameObject sparkRight;
	void Start () {

		// Accelerometer mode starts on, so touches on Left and Right are ignored in Update until
		// this flag is cleared.
		isAccelerometerMode = true;
		rigidBody = GetComponent<Rigidbody> ();
		rotation_speed = 25;

		// Lookups by name replace any references assigned in the inspector.
		left = GameObject.Find("Left");
		right = GameObject.Find ("Right");
		brake = GameObject.Find ("Brake");
		brake.GetComponent<SpriteRenderer> ().sprite = Resources.Load("Brake", typeof(Sprite)) as Sprite;
		brake.transform.localRotation = Quaternion.Euler (5.15f, 0,0);
		accelerator = GameObject.Find ("Accelerator");
		accelerator.GetComponent<SpriteRenderer> ().sprite = Resources.Load("Accelerator", typeof(Sprite)) as Sprite;
		accelerator.transform.localRotation = Quaternion.Euler (5.15f, 0,0);
		sparkLeft = transform.FindChild ("spark").gameObject;
		sparkRight = transform.FindChild ("spark (1)").gameObject;
		

		isMoveToLeft = false;
		isMoveToRight = false;

		playerAnimator = GetComponent<Animator> ();
		returnFromBoostPlayed = true;
		// Widens the touch hit areas, and the accelerator's 20 by 14 box is much larger than the
		// brake's 5 by 3.
		brake.GetComponent<BoxCollider> ().size = new Vector3 (5, 3, 0.2f);
		accelerator.GetComponent<BoxCollider> ().size = new Vector3 (20, 14, 0.2f);
	}
	/// <summary>
	/// Each played flag pairs with an animator trigger so the trigger fires once per transition,
	/// for example sitToLeftPlayed is set by SitToLeft and cleared when LeftToSit fires.
	/// </summary>
	bool boostPlayed;

	bool returnFromBoostPlayed;

	bool sitToBrakePlayed;

	bool sitToLeftPlayed;

	bool sitToRightPlayed;

	bool returnFromRightPlayed;

	bool returnFromLeftPlayed;
	void Update()
	{

		if (!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed && !GameController.isLevelComplete) {

			rotation_speed = 80;

		// With no touches on an accelerometer device, both pedals are released.
		if (Input.touchCount <= 0) {
			if (SystemInfo.supportsAccelerometer) {
				PlayerController.isBrakePressed = false;
				PlayerController.isAcceleratorPressed = false;
			}
		}
		if (Input.touchCount > 0 && SystemInfo.supportsAccelerometer) {
			touchList.Clear ();
			foreach (Touch t in Input.touches) {
				Ray r = Camera.main.ScreenPointToRay (t.position);
				// Only hits within 100 units on the named controls count.
				if (Physics.Raycast (r, out touchHit, 100)) {
					if (((touchHit.transform.name == "Left" && (!isAccelerometerMode)) || (touchHit.transform.name == "Right" && (!isAccelerometerMode))) || ((touchHit.transform.name == "Brake") || ((touchHit.transform.name == "Accelerator")))) {
						GameObject touchedObj = touchHit.transform.gameObject;
						// Two fingers on the same control count once.
						if (!touchList.Contains (touchedObj)) {
							touchList.Add (touchedObj);
						}
					}
				}

			}
		
			// Flags for controls no longer touched are cleared before touched ones are set, so a
			// held control stays true across frames.
			if (!isAccelerometerMode) {
				if (!touchList.Contains (left) && isMoveToLeft) {
					isMoveToLeft = false;

				}

					if (!touchList.Contains (right) && isMoveToRight) {
						isMoveToRight = false;

					}
			}
			if (!touchList.Contains (brake) && PlayerController.isBrakePressed == true) {
				PlayerController.isBrakePressed = false;
			
			}
			if (!touchList.Contains (accelerator) && PlayerController.isAcceleratorPressed == true) {
					PlayerController.isAcceleratorPressed = false;
			}
			foreach (GameObject g in touchList) {
				// Left is taken only when neither direction is active, so the first-held direction
				// wins until it is released.
				if (g.transform.name == "Left" && !isMoveToRight && !isMoveToLeft) {
					isMoveToLeft = true;

				} else if (g.transform.name == "Right" && !isMoveToLeft && !isMoveToLeft) {
					isMoveToRight = true; 

				}
				if (g.transform.name == "Brake" && !PlayerController.isBrakePressed ) {
					PlayerController.isBrakePressed = true;

					print ("brake pressed1111111=" + g.transform.name);
				}
				if (g.transform.name == "Accelerator" && !PlayerController.isAcceleratorPressed) {
					PlayerController.isAcceleratorPressed = true;
				}

			}
		} 

			else if (!isAccelerometerMode && SystemInfo.supportsAccelerometer) {
			// With no touches in manual steering mode on an accelerometer device, all four input
			// flags are cleared.
			isMoveToLeft = false;
			isMoveToRight = false;
			PlayerController.isAcceleratorPressed = false;
			PlayerController.isBrakePressed = false;


		}
		// When left movement ends after SitToLeft, LeftToSit fires once, and returnFromLeftPlayed
		// blocks a repeat until MoveToLeft resets it.
		if (!isMoveToLeft && sitToLeftPlayed && !returnFromLeftPlayed) {
			returnFromLeftPlayed = true;
			sitToLeftPlayed = false;
			playerAnimator.StopPlayback();
			playerAnimator.SetTrigger ("LeftToSit");
		
		}
		if (!isMoveToRight && sitToRightPlayed && !returnFromRightPlayed) {
			returnFromRightPlayed = true;
			sitToRightPlayed = false;
			playerAnimator.speed=2;
			playerAnimator.SetTrigger ("RightToSit");
		
		}

		if (PlayerController.isBrakePressed && !sitToBrakePlayed) {
			sitToBrakePlayed = true;

	
			playerAnimator.StopPlayback();
			playerAnimator.SetTrigger ("SitToBrake");


		} else if(!PlayerController.isBrakePressed && sitToBrakePlayed && WaitForSeconds(0.5f)){
			// After the brake is released, sitToBrakePlayed clears only once WaitForSeconds has
			// built up 0.5 seconds across the frames it is called, so SitToBrake cannot fire again
			// sooner.
			sitToBrakePlayed = false;
	
		}
		}

	}
	/// <summary>
	/// Runs every physics step while isMoveToLeft is true, and only the first call fires SitToLeft.
	/// </summary>
	void MoveToLeft()
	{
		if (!sitToLeftPlayed ) {
			playerAnimator.StopPlayback ();
			playerAnimator.SetTrigger ("SitToLeft");
	

			sitToLeftPlayed = true;
			sitToRightPlayed = false;
			returnFromLeftPlayed=false;


		}
		// For example, at 80 km/h the multiplier is 2 and the constant is 70. If the brake is
		// held, the constant falls back to 60 but the multiplier stays 2.
		factorConstant = 60;
		speedMultiplier = 1;
		if (SpeedoMeter.speed_kmph >70) {
			speedMultiplier = 2;
			factorConstant = 70;
		}
		if (PlayerController.isBrakePressed) {
			factorConstant = 60;
		}
		// At a road end the left spark shows and the right hides; otherwise only the right spark
		// is hidden.
		if (PlayerController.isRoadEndsHere) {
			sparkLeft.SetActive (true);
			sparkRight.SetActive (false);
		} else if(sparkRight.activeInHierarchy){
			sparkRight.SetActive (false);
		}
	
	}
	void MoveToRight()
	{

		if (!sitToRightPlayed ) {
			playerAnimator.StopPlayback ();
			playerAnimator.SetTrigger ("SitToRight");
		

			sitToLeftPlayed = false;
			sitToRightPlayed = true;
			returnFromRightPlayed=false;

		}
		factorConstant = 60;
		speedMultiplier = 1;
		if (SpeedoMeter.speed_kmph >70) {
			speedMultiplier = 2;
			factorConstant = 70;
		}
		if (PlayerController.isBrakePressed) {
			factorConstant = 60;
		}

		if (PlayerController.isRoadEndsHere) {
			sparkLeft.SetActive (false);
			sparkRight.SetActive (true);
		} else if(sparkLeft.activeInHierarchy){
			sparkLeft.SetActive (false);
		}
	}
	/// <summary>
	/// Time accumulated by WaitForSeconds.
	/// </summary>
	float t;
	void FixedUpdate()
	{
		if (!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed && !GameController.isLevelComplete) {
			if (PlayerController.isBrakePressed) {
				// While braking, the pitch grows at 6 degrees per unit of player_speed.
				target = Quaternion.Euler (6 * PlayerController.player_speed, 10 * moveFactor, 15 * moveFactor * -1);
			} else	if (SpeedoMeter.speed_kmph > 100) {
				 
				target = Quaternion.Euler (0, 16 * moveFactor, 15 * moveFactor * -1);
			} else if (SpeedoMeter.speed_kmph <= 100) {
			
				target = Quaternion.Euler (0, 10 * moveFactor, 15 * moveFactor * -1);
			} 
			// Turning is capped at rotation_speed degrees per second, which is 80 during play.
			transform.rotation = Quaternion.RotateTowards (transform.rotation, target, Time.deltaTime * rotation_speed);
			// rotation.y is a quaternion component, not an angle. With factorConstant 60, y 0.05
			// and deltaTime 0.02, the x speed is 60 × 0.05 × 10 × 0.02 = 0.6.
			Vector3 movement = new Vector3 (factorConstant * transform.rotation.y * 10 * Time.deltaTime, 0.0f, 0.0f);
		
			// Because deltaTime is used as the lerp fraction, the result stays near 0.5: with
			// multiplier 2 and deltaTime 0.02 it is 0.53, giving 0.318. The y and z velocity are
			// also zeroed each step.
			rigidBody.velocity = movement * Mathf.Lerp (0.5f, 1 * speedMultiplier, Time.deltaTime);
		
			
			if (isMoveToLeft == true) {
				MoveToLeft ();
			} 
			if (isMoveToRight == true) {
				MoveToRight ();
			}
			if (isMoveToLeft == false && isMoveToRight == false) {
				sparkLeft.SetActive (false);
				sparkRight.SetActive (false);
			}

		}
		else if(GameController.isPaused){
			

			// Only a pause zeroes velocity, while failed or completed levels leave it as it was.
			rigidBody.velocity = Vector3.zero;
		}

	}
	/// <summary>
	/// Frame-counted timer, unlike Unity's yield class of the same name: returns true and resets
	/// once the summed deltaTime reaches the threshold.
	/// </summary>
	bool WaitForSeconds(float waitingTimeInSeconds)
	{
		t += Time.deltaTime;
		if (t >= waitingTimeInSeconds) {
			t = 0;
			return true;
		}
		return false;
	}
}
/// <summary>
/// Serializable so Unity's inspector can edit the x range when the class is used as a field.
/// </summary>
[System.Serializable]
public class PlayerScreenBoundary
{
	public float xMin;
	public float xMax;
}
