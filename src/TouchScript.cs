/*
 * Steers and drives the player from the keyboard when the device has no accelerometer. It writes
 * the shared brake and accelerator flags and the direction flags on MultiTouchScript, and clears
 * the direction flags when their keys are released.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour
{

    private MultiTouchScript multiTouchesScript;

    // Use this for initialization
    void Start()
    {
        multiTouchesScript = GetComponent<MultiTouchScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!SystemInfo.supportsAccelerometer)
        {
            if (!GameController.isPaused && GameController.isStartNow)
            {
                multiTouchesScript.moveFactor = Input.GetAxis("Horizontal");
                // The brake flag follows the Down arrow and is written only when it changes.
                if (Input.GetKey(KeyCode.DownArrow) && !PlayerController.isBrakePressed)
                {
                    PlayerController.isBrakePressed = true;
                }
                else if (PlayerController.isBrakePressed && !Input.GetKey(KeyCode.DownArrow))
                {
                    PlayerController.isBrakePressed = false;
                }


                // Each direction is taken only if the other is not already set, so whichever arrow
                // is held first wins until it is released.
                if (Input.GetKey(KeyCode.RightArrow) && !multiTouchesScript.isMoveToLeft)
                {                  
                    multiTouchesScript.isMoveToRight = true;
                    multiTouchesScript.isMoveToLeft = false;
                }

                if (Input.GetKey(KeyCode.LeftArrow) && !multiTouchesScript.isMoveToRight)
                {                  
                    multiTouchesScript.isMoveToLeft = true;
                    multiTouchesScript.isMoveToRight = false;
                }               

                if (Input.GetKey(KeyCode.UpArrow))
                {                   
                    PlayerController.isAcceleratorPressed = true;
                }
                else if (!Input.GetKey(KeyCode.UpArrow))
                {
                    PlayerController.isAcceleratorPressed = false;
                }            
          }
        }

        // Runs even while paused or before the start, so releasing an arrow always clears its
        // direction flag.
        if(!SystemInfo.supportsAccelerometer)
        {
            if(!Input.GetKey(KeyCode.LeftArrow))
            {
                multiTouchesScript.isMoveToLeft = false;
            }          
            
            if (!Input.GetKey(KeyCode.RightArrow))
            {
                 multiTouchesScript.isMoveToRight = false;
            }
        }

    }
}
