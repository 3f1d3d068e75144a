/*
 * Counts a level timer down once per second on this object's UILabel, and counts seconds spent at
 * 100 km/h or more on a second label. BikeBar34 reads the statics secLeft, startSec and surviveSec
 * for its result text, and Start resets them for each level. LateUpdate raises
 * GameController.isLevelFailed when the countdown reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecDisplayLevel34 : MonoBehaviour
{

    public static float totalConsumedTime = 0;

    public static int secLeft; // it will store the recent timer value
    public static bool notFailOnTimer;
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

        secLeft = sec;
        startSec = sec;
        notFailOnTimer = false;
        surviveSec = 0;

        totalConsumedTime = 0;
    }

     /// <summary>
     /// A frame-time accumulator: it returns true once t reaches the threshold, then restarts at 0
     /// and drops any overshoot, so t = 1.02 becomes 0.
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
     /// <summary>
     /// A separate accumulator, so the speed count keeps its own phase.
     /// </summary>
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

     
        // startSec > 0 means a level set to zero seconds never counts down or fails on time.
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            
            totalConsumedTime += Time.deltaTime;

            // sec > 0 is checked first, so t only advances while time remains.
            if (sec > 0 && WaitForSeconds(1))
            {
                sec--;
            }
            // t2 only advances on frames at 100 km/h or more, so time at speed adds up across
            // drops: 0.6 s, then a slowdown, then 0.4 s counts as one second.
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
            // LateUpdate follows every Update, so failure is flagged in the same frame that sec
            // hits 0.
            if (sec == 0)
            {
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
