/*
 * Runs the countdown and the 100 km/h seconds count behind BikeBar36's messages, and shows them on
 * two UILabels. Start copies sec into the statics, Update advances the counters while play is
 * live, and LateUpdate sets GameController.isLevelFailed when sec reaches 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SecDisplayLevel36 : MonoBehaviour
{


    /// <summary>
    /// Sums the deltaTime of running frames, so it keeps the fractions of a second that sec does
    /// not.
    /// </summary>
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
     /// Accumulates frame time and reports true once per threshold, restarting from 0, so any
     /// excess is lost.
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

        // LateUpdate uses the same gate, so a paused or finished level neither counts down nor
        // fails.
        if (GameController.isStartNow && !GameController.isPaused && !GameController.isLevelComplete && !GameController.isLevelFailed && startSec > 0)
        {
            
            totalConsumedTime += Time.deltaTime;

            if (sec > 0 && WaitForSeconds(1))
            {
                sec--;
            }
            // Because of short-circuiting, t2 only grows at 100 km/h or more.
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
                // No reason text is set here; BikeBar36 writes it on its next Update.
                GameController.isLevelFailed = true;
            }

        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForEndOfFrame();


    }
}
