/*
 * Runs a prize wheel. The wheel spins at a random speed until Stop makes Update slow it to zero.
 * It then pays out the name of the last trigger collider entered, as coins or an extra spin, and
 * after a 1.5 second pause Play and Buy become usable. Spin and coin counts live in PlayerPrefs
 * and the labels are refreshed from them every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpinRotationController : MonoBehaviour 
{

	public GameObject spinWheel;
	public GameObject spinLabelObj;
	public GameObject coinLabelObj;
	public GameObject prizeLabelObj;

	public GameObject play;
	public GameObject stop;

	public GameObject particles; 
	
	private bool isStopPressed;
	private bool isStoppedNow;
	/// <summary>
	/// True only between the settling pause and the next Play; it blocks Stop and enables Play and
	/// Buy.
	/// </summary>
	private bool isTouchEnable; 

	private float rotaionSpeed;

	private UILabel countSpin;
	private UILabel countCoin;
	private UILabel prize;

	/// <summary>
	/// Holds only the latest collider name, since OnTriggerEnter clears it first.
	/// </summary>
	private List<String> nameList = new List<String>();

	private AudioClip rotationClip;
	private AudioClip stopClip;
	private AudioSource audioS; 

	void Start() 
	{
		AudioLoader ();
		// The integer overload gives 200 to 399 degrees per second.
		rotaionSpeed = UnityEngine.Random.Range(200, 400);
		isStopPressed = false;
		isStoppedNow = false; 
		countSpin = spinLabelObj.gameObject.GetComponent<UILabel>();
		countCoin = coinLabelObj.gameObject.GetComponent<UILabel>();
		prize = prizeLabelObj.gameObject.GetComponent<UILabel>();
		spinWheel.transform.Rotate(0, 0, rotaionSpeed * Time.deltaTime);
		isTouchEnable = false; 
		// Sound plays only when the sound setting is 2.
		if(PlayerPrefs.GetInt( "sound" ) == 2)	
		{
			audioS.clip = rotationClip; 
			audioS.Play();
		}
		// The Stop button's tween runs while spinning, and the Play button's tween runs once
		// stopped.
		stop.GetComponent<TweenRotation> ().enabled = true; 
		play.GetComponent<TweenRotation> ().enabled = false; 
	}
	
	void Update() 
	{
		countSpin.text = "" + PlayerPrefs.GetInt("spinwheel"); 
		countCoin.text =  "" + PlayerPrefs.GetInt("coin"); 

		spinWheel.transform.Rotate(0, 0, rotaionSpeed * Time.deltaTime);
		if(isStopPressed && rotaionSpeed > 0.0f)
		{
			// Deceleration is 100 degrees per second squared above 100, 50 between 50 and 100, and
			// 25 otherwise, including exactly 100. From 300 the wheel takes 2 seconds to reach
			// 100, 1 more to reach 50 and 2 more to stop.
			if(rotaionSpeed > 100.0f)
			{
				rotaionSpeed -= 100.0f * Time.deltaTime; 	
			}
			else if(rotaionSpeed < 100.0f && rotaionSpeed > 50.0f)
			{
				rotaionSpeed -= (100.0f * Time.deltaTime) / 2.0f; 
			}
			else
			{
				rotaionSpeed -= (100.0f * Time.deltaTime) / 4.0f; 
			}
			// Raised when speed first reaches zero and cleared in the same frame below, so each
			// stop pays once.
			if(rotaionSpeed <= 0.0f && !isStoppedNow)
			{
				isStoppedNow = true;
				audioS.Stop( ); 
			}
		}
		if(rotaionSpeed < 0.0f)
		{
			rotaionSpeed = 0.0f; 	
		}
		if(isStoppedNow)
		{
			isStoppedNow = false;  
			if(nameList.Count > 0)
			{
				if(prize.text != "R1" && prize.text != "R2")
				{
					// The collider name must parse as an integer; a name of 25 adds 25 coins, and
					// particles restart for any prize but 0.
					PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + Int32.Parse(nameList[0])); 
					if(prize.text != "0")
					{
						particles.GetComponent<ParticleSystem>().Stop(); 
						particles.GetComponent<ParticleSystem>().Play(); 
					}
				}
				
				// R1 and R2 add one spin instead of coins.
				if(prize.text == "R1" || prize.text == "R2")
				{
					PlayerPrefs.SetInt("spinwheel", PlayerPrefs.GetInt("spinwheel") + 1); 	
				}
			}
		}
		if(isStopPressed && isTouchEnable == false && rotaionSpeed <= 0.0f)
		{
			// waitedTime grows only in frames that reach this call, so Play and Buy unlock 1.5
			// seconds after the wheel stops.
			if(WaitForSeconds (1.5f))
			{
				isTouchEnable = true; 
				waitedTime = 0.0f; 
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		nameList.Clear ();
		nameList.Add(col.gameObject.name); 
		prize.text =  col.gameObject.name;
	}

	public void OnStopClick()
	{
		if(!isTouchEnable && !isStopPressed)
		{
			stop.GetComponent<TweenRotation> ().enabled = false; 
			play.GetComponent<TweenRotation> ().enabled = true; 
			isStopPressed = true;
			isStoppedNow = false; 
			if(PlayerPrefs.GetInt( "sound" ) == 2)	
			{
				audioS.clip = stopClip; 
				audioS.Play();
			}
		}
	}

	/// <summary>
	/// Costs one spin and restarts the wheel at a new random speed.
	/// </summary>
	public void OnPlaySpinClick()
	{
		if(isTouchEnable && PlayerPrefs.GetInt("spinwheel") > 0 && isStopPressed)
		{
			if(PlayerPrefs.GetInt( "sound" ) == 2)	
			{
				audioS.clip = rotationClip; 
				audioS.Play();
			}
			isTouchEnable = false;
			isStopPressed = false;
			stop.GetComponent<TweenRotation> ().enabled = true; 
			play.GetComponent<TweenRotation> ().enabled = false; 
			rotaionSpeed = UnityEngine.Random.Range(200, 400);
			PlayerPrefs.SetInt("spinwheel", PlayerPrefs.GetInt("spinwheel") - 1); 
		}
	}

	/// <summary>
	/// Trades 50 coins for one spin, only while the wheel is settled.
	/// </summary>
	public void OnBuyClick ()
	{
		if(isTouchEnable && PlayerPrefs.GetInt("coin") >= 50)
		{
			PlayerPrefs.SetInt("spinwheel", PlayerPrefs.GetInt("spinwheel") + 1); 
			PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 50); 
		}
	}

	private void AudioLoader()
	{
		rotationClip = (AudioClip)Resources.Load( "sound/spin_rotation", typeof(AudioClip) );
		stopClip = (AudioClip)Resources.Load( "sound/spin_stopping", typeof(AudioClip) );
		audioS = GetComponent<AudioSource>();
		audioS.playOnAwake = false;
		audioS.loop = true; 
		audioS.volume = 0.5f; 
	}

	private float waitedTime = 0.0f;
	/// <summary>
	/// Adds this frame's time to a running total and reports when it reaches timeToWait; the caller
	/// resets waitedTime.
	/// </summary>
	private bool WaitForSeconds(float timeToWait)
	{
		waitedTime += Time.deltaTime;
		if (waitedTime >= timeToWait)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
