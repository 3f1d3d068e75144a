/*
 * Counts down the level time and counts seconds at 100 km/h or more, draws both on UILabels and
 * exposes them as statics that BikeBar37 reads. Update moves the counters only while the level is
 * live. LateUpdate ends the level as failed when the countdown hits zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecDisplayLevel37 : MonoBehaviour
{

    public static float totalConsumedTime = 0;

    public static int secLeft; // it will store the recent timer value
    public static bool notFailOnTimer;
    /// <summary>
    /// Set in the Inspector and counted down to 0 by Update.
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

        // Statics are reset per level; startSec keeps the start value for the elapsed-time message.
        secLeft = sec;
        startSec = sec;
        notFailOnTimer = false;
        surviveSec = 0;
        

        totalConsumedTime = 0;
    }

     /// <summary>
     /// Returns true once per threshold of accumulated frame time; t restarts at 0, so a frame that
     /// ends at 1.05 s loses 0.05 s.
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
      
        counttext.text = sec.ToString("0");
        timer2LabelText.text = surviveSec.ToString("0");

        // Both counters stop as soon as the level is complete or failed, so secLeft keeps its
        // final value.
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            
            totalConsumedTime += Time.deltaTime;

            if (sec > 0 && WaitForSeconds(1))
            {
                sec--;
            }

            // t2 advances only on frames at 100 km/h or more, so broken stretches at speed still
            // add up to whole seconds.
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
            if (sec == 0)
            {
                // BikeBar37 replaces this text on its next Update unless the player is destroyed.
                GameController.isLevelFailed = true;
                LevelFailed.reasonText = "Out of time.";
            }

        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();


    }
}
