/*
 * Runs the driving HUD and the end-of-level routing. Update fills and colours the speedometer and
 * km/h label from PlayerController's speed and, in the Endless scene, adds up distance. Reload
 * reads the static pressed flags to choose between reloading, loading another scene by build
 * index, going home or opening the shop, after hiding the player and sometimes showing an
 * interstitial ad. Awake and Start reset the statics, since static fields outlive a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class SpeedoMeter : MonoBehaviour {

	public static float speed_kmph;

	public static bool reloadNow = false;
	public static bool nextPressed = false;
	public static bool homePressed ;
	public static bool shopPressed ;
	public static bool spinWheelPressed;
	public static bool isLeaguePressed = false;

	public GameObject speedoMeterObj;
	public GameObject speedLabelObj;

	UISprite  uiSpeedoMeterSprite;
	UILabel speedLabel;

	UILabel replayLabel;

	public GameObject player;

	public Font myFont;
	public Color myColor ;

	public GameObject replaylabelObj;

	//for endless
	public static int distance;

	//for all modes and levels
	public GameObject failed;
	public GameObject complete;
	public GameObject lanes;
	Collider[] _colliders;

	//for endless
	float travelled;
	GameObject shopContainer;
	GameObject spinContainer;
	UnityEngine.UI.Text speedText;
	UnityEngine.UI.Image speedoMeter;

	AsyncOperation ao;
	void Awake(){
		distance = 0;
		travelled = 0;
		shopContainer = GameObject.Find ("ShopWindowContainer");
		// GameObject.Find skips inactive objects, so the spin container must be active at Awake;
		// it is hidden straight after.
		spinContainer = GameObject.Find ("SpinContainer");
		spinContainer.SetActive (false);

		myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font));

		// FindChild searches direct children only, and this replaces any inspector value of
		// failed.
		failed = transform.FindChild("LevelFailedContainer").gameObject;
		// Lanes is looked up 2.5 s after Awake, once the countdown has shown it; Reload reached
		// before then finds lanes unset and leaves them.
		Invoke ("GetLanes", 2.5f);
	}

	void Start () {

		reloadNow = false;
		nextPressed = false;
		homePressed = false;
		shopPressed = false;
		spinWheelPressed = false;
		isLeaguePressed = false;

		uiSpeedoMeterSprite = speedoMeterObj.GetComponent<UISprite> ();
		speedLabel = speedLabelObj.GetComponent<UILabel> ();

		player = GameObject.FindGameObjectWithTag("Player");
		_colliders = player.GetComponents<Collider> ();

	}

	void Update () {
		// Fill is speed over the top speed plus 0.2, clamped to 0–1; with a top speed of 1.0 and
		// speed 0.6 it is 0.6 / 1.2 = 0.5.
		uiSpeedoMeterSprite.fillAmount = Mathf.InverseLerp (0, PlayerController.max_player_speed2 + 0.2f, PlayerController.player_speed);

		// speed_kmph is still last frame's value here, as it is recomputed below, so the sprite's
		// colour trails the label's by one frame.
		if (speed_kmph >= 100 && uiSpeedoMeterSprite.color != Color.red) {
			uiSpeedoMeterSprite.color = Color.red;
		}else if(speed_kmph < 100 && uiSpeedoMeterSprite.color != Color.green){
			uiSpeedoMeterSprite.color = Color.green;
		}

		// A speed of 0.5 gives 120 km/h, which turns both sprite and label red.
		speed_kmph = PlayerController.player_speed * 240;

		// At zero speed the label keeps the last shown value.
		if (speed_kmph > 0) {
			speedLabel.text = speed_kmph.ToString ("0");
		}

		if (speed_kmph >= 100 && speedLabel.color != Color.red) {
			speedLabel.color = Color.red;
		}else if(speed_kmph < 100 && speedLabel.color != Color.green){
			speedLabel.color = Color.green;
		}

		if (SceneManager.GetActiveScene ().name == "Endless") {
			// Distance is a running sum of the speed times each frame's time. For example 120 km/h
			// held for 10 s gives 1200.
			travelled += speed_kmph * Time.deltaTime;
			distance = (int)travelled;
		}
	}

	/// <summary>
	/// Sets colliders solid, the reverse of PowerUpsController.OnBoosterClick, and only while a
	/// booster is held, no shield is active and play is running.
	/// </summary>
	public void OnUSeBoosterClick(){
		if (!GameController.isPaused && !GameController.isLevelComplete
			&& !GameController.isLevelFailed && !PlayerController.isGotShield && PlayerController.isGotBooster) {
			
			PlayerController.useBoosterNow = true;
			foreach(Collider col in _colliders){
				col.isTrigger = false;
			}
		}
	}
	public void Reload(){
		if (!homePressed && !shopPressed && !isLeaguePressed && 
			!nextPressed && !spinWheelPressed && !reloadNow ) {

			// Ads alternate through a counter that reads 0 when unset: 0 shows an ad and stores 1,
			// 1 becomes 2, 2 shows an ad and stores 1, so every other Reload with no flag set
			// shows one.
			if (PlayerPrefs.GetInt ("alternate_ads_call") % 2 == 0) {
				
				PlayerPrefs.SetInt ("alternate_ads_call",1);
				AdMobManager._AdMobInstance.showInterstitial();
			} else if (PlayerPrefs.GetInt ("alternate_ads_call") % 2 != 0 ) {
				PlayerPrefs.SetInt ("alternate_ads_call",PlayerPrefs.GetInt ("alternate_ads_call") +1);
			} 
		}
		if (player.activeInHierarchy) {
			failed.GetComponent<TweenPosition> ().delay = 0.001f;
		}
		if (player.activeInHierarchy) {
			player.SetActive(false);
			player.GetComponent<PlayerController> ().character.SetActive (false);
			// lanes is null until GetLanes has run, or if Lanes was not found.
			if (lanes != null) {
				lanes.SetActive (false);
			}

		}


	if (reloadNow) {
			reloadNow = false;
			// Application.loadedLevel is the current scene's build index, so this reloads the
			// level.
			ao = SceneManager.LoadSceneAsync (Application.loadedLevel);
		}
		if (nextPressed) {
			nextPressed = false;

			GameController.isLevelFailed  =false;
			GameController.isLevelComplete = false;
			GameController.isStartNow = false;
			GameController.isPaused = false;

			// Indices 12, 22, 32, 42 and 52 load 4, 11 loads 3, and 13–21, 23–31, 33–41 and 43–51
			// load 6, 7, 8 and 9; for example 25 loads 7. Any other index loads nothing.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 12 || 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 22 || 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 32 ||
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 42  ||
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 52) {

				ao = SceneManager.LoadSceneAsync(4);
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 11) {
				ao = SceneManager.LoadSceneAsync(3);
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 13 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 21 ) {
				ao = SceneManager.LoadSceneAsync (6);

			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 23 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 31 ) {
				ao = SceneManager.LoadSceneAsync (7);
			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 33 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 41 ) {
				ao = SceneManager.LoadSceneAsync (8);
			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 43 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 51) {
				ao = SceneManager.LoadSceneAsync (9);

			}

		}
		if (homePressed) {
			homePressed = false;
			GameController.isLevelFailed  =false;
			GameController.isLevelComplete = false;
			GameController.isStartNow = false;
			GameController.isPaused = false;
			ao = SceneManager.LoadSceneAsync(0);
		}
		if (shopPressed) {
			shopPressed = false;
			shopContainer.SetActive (true);
			// ShopController hides its own object in Start, so it is activated before its tween
			// plays forward.
			shopContainer.GetComponent<ShopController> ().tweenPos.PlayForward ();
			TweenRotation[] aTwrotation = shopContainer.GetComponentsInChildren <TweenRotation>();
			foreach (TweenRotation aTween in aTwrotation) {
				aTween.PlayForward ();
			}

		}
		if(spinWheelPressed){
			spinWheelPressed =false;
			ao = SceneManager.LoadSceneAsync(53);
		}
		if (isLeaguePressed) {
			isLeaguePressed = false;
			// Unlike next, the ranges here include 22, 32, 42 and 52, so 22 loads 6 here but 4
			// through next.
			if(UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 12){
				ao = SceneManager.LoadSceneAsync(4);
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex == 11) {
				ao = SceneManager.LoadSceneAsync(3);
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 13 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 22 ) {
				ao = SceneManager.LoadSceneAsync (6);
			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 23 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 32 ) {
				ao = SceneManager.LoadSceneAsync (7);
			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 33 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 42 ) {
				ao = SceneManager.LoadSceneAsync (8);
			} else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex >= 43 && 
				UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex <= 52) {
				ao = SceneManager.LoadSceneAsync (9);
			}
		}
		GameController.isTouchEnable = true;
	}
	public void ReloadNow(){
		// Reloads the current scene without the ad step, flag checks or hiding the player.
		ao = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}


	void OnGUI(){
		// Each GUI pass starts from the default colour, so it is set every call. The font is set
		// only when the skin font differs, so that is not repeated every OnGUI call.
		GUI.color = myColor;
		if (GUI.skin.font != myFont) {
			GUI.skin.font = myFont;
			GUI.skin.button.font = myFont;
			GUI.skin.button.fontSize = Screen.width/10;
		}
		// ao is assigned by each load started here, so the overlay shows from the first load
		// onward.
		if (ao != null)
		{
			GUI.Button (new Rect (0, 0, Screen.width, Screen.height), "Loading...");
		} 
	}

	void GetLanes(){

		// Returns null if Lanes is inactive or absent, which Reload checks for.
		lanes = GameObject.Find ("Lanes");
	}
}
