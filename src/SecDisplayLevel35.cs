/*
 * Keeps the level countdown and the seconds-at-speed count for BikeBar35, shows each on its own
 * UILabel and publishes them through statics. Update advances both counters only while the game is
 * running and the level is undecided. LateUpdate flags failure when the countdown runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecDisplayLevel35 : MonoBehaviour
{

    public static float totalConsumedTime = 0;

    public static int secLeft; // it will store the recent timer value
    public static bool notFailOnTimer;
    /// <summary>
    /// The start time set in the Inspector; Start copies it to startSec and secLeft, and Update
    /// counts it down.
    /// </summary>
    public int sec;
    public GameObject levelfailed;
    public GameObject timer2Label;
    public static int startSec;  // it will have the constant value of timer
    public static int surviveSec;


    bool time_stop;
    UILabel counttext;
    UILabel timer2LabelText;
    float t;
    float t2;

    void Start()
    {
        time_stop = false;
        counttext = GetComponent<UILabel>();

        timer2LabelText = timer2Label.GetComponent<UILabel>();

        // startSec keeps the starting value, so time used = startSec - secLeft.
        secLeft = sec;
        startSec = sec;
        notFailOnTimer = false;
        surviveSec = 0;
        

        totalConsumedTime = 0;
    }

     /// <summary>
     /// Returns true once the accumulated frame time reaches the threshold, then resets t to 0, so
     /// any time past the threshold is dropped.
     /// </summary>
     bool WaitForSeconds(float waitingTimeInSeconds)
    {
        t += Time.deltaTime;
        if (t >= waitingTimeInSeconds)
        {
            t = 0;

            return true;
        }

        return false;

    }
     bool WaitForSeconds2(float waitingTimeInSeconds)
    {
        t2 += Time.deltaTime;
        if (t2 >= waitingTimeInSeconds)
        {
            t2 = 0;

            return true;
        }

        return false;

    }

    void Update()
    {
      
        // The labels refresh every frame, even while paused or before the start.
        counttext.text = sec.ToString("0");
        timer2LabelText.text = surviveSec.ToString("0");

        // Counting stops for good once the level is complete or failed, which freezes secLeft for
        // the result text.
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            
            totalConsumedTime += Time.deltaTime;

            if (sec > 0 && WaitForSeconds(1))
            {
                sec--;
            }

            // WaitForSeconds2 is called only at 100 km/h or more, so seconds at speed add up even
            // when broken by slower stretches.
            if(SpeedoMeter.speed_kmph >= 100f && WaitForSeconds2(1)) {
                surviveSec++;
            }
            
            secLeft = sec;

        }
    }

   private void LateUpdate()
    {
       
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
        
            StartCoroutine(Wait());
            // Only sets the fail flag; BikeBar35 picks the message from secLeft, the coins and
            // surviveSec.
            if (sec == 0)
            {
                GameController.isLevelFailed = true;
            }

        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();


    }
}
