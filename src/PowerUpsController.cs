/*
 * Shows the stored magnet, booster and shield counts on three labels, spends one when its button
 * is clicked to switch that power-up on through PlayerController's static flags, and plays
 * power-up sound in place of the game music. The counts live in PlayerPrefs under the same keys
 * ShopController raises, so Update re-reads them each frame. Update also slides this panel out
 * once the level ends and moves the sound from the start clip to the loop and back to the game
 * music. Sound runs only while the "sound" pref is 2.
 */
using UnityEngine;

public class PowerUpsController : MonoBehaviour {

	public GameObject magnetLabel ;
	public GameObject boosterLabel ;
	public GameObject shieldLabel ;

	UILabel magnetText;
	UILabel boosterText;
	UILabel shieldText;

	GameObject player;
	AudioSource audioS;

	AudioClip powerClickClip;
	AudioClip powerLoop;

	// Use this for initialization
	void Start () {
		// Runs before anything else here, since Update and the click handlers use audioS.
		AudioLoader ();
		magnetLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("magnet") + string.Empty ;
		boosterLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("booster") +string.Empty ;
		shieldLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("shield") +string.Empty ;
		magnetText = magnetLabel.GetComponent<UILabel> ();
		boosterText = boosterLabel.GetComponent<UILabel> ();
		shieldText = shieldLabel.GetComponent<UILabel> ();
		// The click handlers read PlayerController from this object, so a Player-tagged object
		// must exist when Start runs.
		player = GameObject.FindWithTag ("Player");

	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.isLevelFailed || GameController.isLevelComplete ){
			// The 0.1 delay doubles as a marker: the first frame after the level ends sets it and
			// starts the reverse tween, and later frames find 0.1 and skip, so the tween is not
			// restarted each frame.
			if(GetComponent<TweenPosition>().delay != 0.1f) {
				GetComponent<TweenPosition> ().delay = 0.1f;
				GetComponent<TweenPosition> ().PlayReverse ();
			}
		}
		// Comparing with the stored count each frame lets a change made elsewhere, such as a shop
		// purchase, appear here.
		if(magnetText.text != PlayerPrefs.GetInt("magnet").ToString())
			magnetText.text = PlayerPrefs.GetInt("magnet") + string.Empty;
		if(boosterText.text != PlayerPrefs.GetInt("booster").ToString())
			boosterText.text = PlayerPrefs.GetInt("booster") +string.Empty ;
		if(shieldText.text != PlayerPrefs.GetInt("shield").ToString())
			shieldText.text = PlayerPrefs.GetInt("shield") +string.Empty ;
		
		if (PlayerPrefs.GetInt ("sound") == 2) {
			// The loop starts only when nothing is playing, so the start clip set up by
			// AudioLoader finishes before the loop replaces it. A pause or the level's end holds the
			// loop off; when it comes back, the game music that the pause resumed is paused again.
			if ((PlayerController.isGotBooster || PlayerController.isGotMagnet || PlayerController.isGotShield) && !audioS.isPlaying
				&& !GameController.isLevelComplete && !GameController.isLevelFailed && !GameController.isPaused) {
				audioS.clip = powerLoop;
				audioS.loop = true;
				GameController.audiosource.Pause ();
				audioS.Play ();
				print ("1231");
			} 
			else if ((!PlayerController.isGotBooster && !PlayerController.isGotMagnet && !PlayerController.isGotShield || (GameController.isLevelComplete || GameController.isLevelFailed || GameController.isPaused))) {
				audioS.loop = false;
				if (GameController.audiosource.enabled && !GameController.audiosource.isPlaying) {
					GameController.audiosource.Play ();
				}
				audioS.Stop ();

			}

		}
	}

	public void OnMagnetClick(){

		// Spends a magnet only when touch is on, at least one is stored and none is active.
		if (GameController.isTouchEnable && 
			PlayerPrefs.GetInt ("magnet") > 0 && !PlayerController.isGotMagnet) {
			PlayerPrefs.SetInt ("magnet", PlayerPrefs.GetInt ("magnet") - 1);
			magnetLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("magnet") + string.Empty ;

			player.GetComponent<PlayerController> ().magnetBar.SetActive (true);
			PlayerController.isGotMagnet = true;
			PlayerController.magnetDuration = 0;

			if(PlayerPrefs.GetInt("sound") == 2){
				if(GameController.audiosource.enabled){
					GameController.audiosource.Pause();
				}
				audioS.Play();
			}
		}
	}
	public void OnBoosterClick(){
		// The sound block below sits outside the spending check, so any click before the level
		// ends starts the power-up sound; a booster is spent only with none active, no shield
		// active and the player not destroyed.
		if(!GameController.isLevelFailed && !GameController.isLevelComplete) {
			if (GameController.isTouchEnable &&
				PlayerPrefs.GetInt ("booster") > 0 && !PlayerController.isGotBooster && !PlayerController.isDestroyPlayer && !PlayerController.isGotShield) {
				PlayerPrefs.SetInt ("booster", PlayerPrefs.GetInt ("booster") - 1);		
				boosterLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("booster") + string.Empty ;

				PlayerController.boosterRemainedDuration = 0;
				PlayerController.isGotBooster = true;
				PlayerController.useBoosterNow = true;
				player.GetComponent<PlayerController> ().boosterBar.transform.gameObject.SetActive (true);
				// Trigger colliders report overlaps instead of blocking movement;
				// SpeedoMeter.OnUSeBoosterClick turns them back to solid.
				foreach(Collider col in player.GetComponent<PlayerController> ().playerCollider){
					col.isTrigger = true;
				}
			}
			if(PlayerPrefs.GetInt("sound") == 2){
				if(GameController.audiosource.enabled){
					GameController.audiosource.Pause();
				}
				audioS.Play();
			}
		}
	}
	public void OnShieldClick(){
		// A shield is refused while a booster is in use, mirroring the booster's refusal while a
		// shield is active.
		if (GameController.isTouchEnable && PlayerPrefs.GetInt ("shield") > 0 
			&& !PlayerController.isGotShield && !PlayerController.useBoosterNow && !PlayerController.isDestroyPlayer) {
			PlayerPrefs.SetInt ("shield", PlayerPrefs.GetInt ("shield") - 1);
			shieldLabel.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("shield") +string.Empty ;
			PlayerController.shieldDuration = 0;
			PlayerController.isGotShield = true;
			foreach(Collider col in player.GetComponent<PlayerController> ().playerCollider){
				col.isTrigger = true;
			}
			player.GetComponent<PlayerController> ().shieldBar.SetActive(true);
			player.GetComponent<PlayerController> ().shieldBar.transform.gameObject.SetActive (true);
			player.GetComponent<PlayerController> ().shieldProtectionLayer.SetActive (true);

			if(PlayerPrefs.GetInt("sound") == 2){
				if(GameController.audiosource.enabled){
					GameController.audiosource.Pause();
				}
				audioS.Play();
			}
		}
	}

	/// <summary>
	/// Adds an AudioSource at a quarter volume that neither plays on load nor loops, with the start
	/// clip set so the first click plays it.
	/// </summary>
	void AudioLoader(){
		powerClickClip = (AudioClip)Resources.Load ("sound/power_up_start", typeof(AudioClip));
		powerLoop = (AudioClip)Resources.Load ("sound/power_up_loop", typeof(AudioClip));
		this.gameObject.AddComponent<AudioSource> ();
		audioS = GetComponent<AudioSource> ();
		audioS.clip = powerClickClip;
		audioS.playOnAwake = false;
		audioS.loop = false;
		audioS.volume = 0.25f;
	}
}
