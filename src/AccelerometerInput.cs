/*
 * Turns sideways device tilt into steering input on the MultiTouchScript attached to the same
 * GameObject, while accelerometer mode is on and a race is running. In that mode it also hides the
 * on-screen Left and Right buttons. Beyond a small dead zone it sets one direction flag and a
 * clamped moveFactor. Inside the dead zone it eases moveFactor back toward zero and clears both
 * flags.
 */
using UnityEngine;

public class AccelerometerInput : MonoBehaviour 
{
	float tiltX;
	GameObject touchNavigation;
	GameObject tiltNavigation;
	MultiTouchScript multiTouchesScript;
	GameObject left;
	GameObject right;
	GameObject accelerator;
	GameObject brake;
	GameObject buttons;
	float moveThreshold = 0.07f;

	void Start () 
	{
		// Start replaces the field's initial 0.07, so tilts up to 0.04 either way count as level.
		moveThreshold = 0.04f;	
		multiTouchesScript = GetComponent<MultiTouchScript>();
		left = GameObject.Find("Left");
		right = GameObject.Find("Right");
        brake = GameObject.Find("Brake");
        accelerator = GameObject.Find("Accelerator");
	}

	void Update () 
	{
        if(multiTouchesScript.isAccelerometerMode && left.activeInHierarchy)
        {
            left.SetActive(false);
            right.SetActive(false);
        }

		if(!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed 
           && !GameController.isLevelComplete && multiTouchesScript.isAccelerometerMode)
		{
            tiltX = Input.acceleration.x;

			if(Mathf.Abs(tiltX) > moveThreshold)
			{
				// A direction flag is set only when neither flag is set yet. A tilt that swings
				// across zero without passing through the dead zone keeps the earlier direction,
				// while moveFactor still follows the new sign.
				if(tiltX > 0f && !multiTouchesScript.isMoveToLeft && !multiTouchesScript.isMoveToRight)
				{
					multiTouchesScript.isMoveToRight = true;
					multiTouchesScript.isMoveToLeft = false;
				}

				else if(tiltX < 0f && !multiTouchesScript.isMoveToLeft && !multiTouchesScript.isMoveToRight)
				{
					multiTouchesScript.isMoveToRight = false;
					multiTouchesScript.isMoveToLeft = true;
				}

				// Example: a tilt of 0.2 gives 0.8, and a tilt of 0.3 gives 1.2, which the clamp
				// cuts to 1.01.
				multiTouchesScript.moveFactor = Input.acceleration.x * 4f;
				multiTouchesScript.moveFactor = Mathf.Clamp(multiTouchesScript.moveFactor, -1.01f, 1.01f);
			}

            else
            {
				// Eases rather than snapping, so steering fades out over several frames.
				multiTouchesScript.moveFactor = Mathf.Lerp(multiTouchesScript.moveFactor, 0f, Time.deltaTime * 3f);
				multiTouchesScript.isMoveToRight = false;
				multiTouchesScript.isMoveToLeft = false;
			}
		}
	}
}
