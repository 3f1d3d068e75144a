/*
 * Runs a shop panel where coins stored in PlayerPrefs buy one magnet for 100, shield for 200,
 * booster for 300 or spin wheel for 50. Start fills the labels, finds the level-end, level-failed
 * and in-app containers, then hides both itself and the in-app page; SpeedoMeter.Reload later
 * reactivates it and plays its tween forward. Back and Buy reverse the panel tween and turn touch
 * off, and OnTweenFinished turns it back on and opens either the level-end panel or the in-app
 * page. A buy button's collider is switched off by a click it cannot afford and back on by Update
 * once coins reach its price.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class ShopController : MonoBehaviour {

	public GameObject magnetBuy;
	public GameObject boosterBuy;
	public GameObject shieldBuy;
	public GameObject spinWheelBuy;

	public GameObject levelComplete;
	public GameObject levelFailedContainer;

	public GameObject boosterCount;
	public GameObject magnetCount;
	public GameObject shieldCount;
	public GameObject spinWheelCount;
	public GameObject coinCount;

	public TweenPosition tweenPos ;

	Collider magnetCollider;
	Collider boosterCollider;
	Collider shieldCollider;
	Collider spinWheelCollider;

	bool isBackPressed ;
	bool isBuyPressed;
	GameObject inAppPage;

	// Use this for initialization
	void Start () {
		magnetCollider = magnetBuy.GetComponent<Collider> ();
		boosterCollider = boosterBuy.GetComponent<Collider> ();
		shieldCollider = shieldBuy.GetComponent<Collider> ();
		spinWheelCollider = spinWheelBuy.GetComponent<Collider> ();

		magnetCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("magnet") + string.Empty;
		shieldCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("shield") + string.Empty;
		boosterCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("booster") + string.Empty;
		spinWheelCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("spinwheel") + string.Empty;

		coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("coin") + string.Empty;

		isBackPressed = false;
		isBuyPressed = false;
		tweenPos = GetComponent<TweenPosition> ();

		// In the Endless scene the inspector value of levelComplete is kept.
		if( SceneManager.GetActiveScene().name != "Endless"){
			levelComplete = GameObject.Find ("LevelCompleteContainer");
		} 
		levelFailedContainer = GameObject.Find ("LevelFailedContainer");
		// GameObject.Find skips inactive objects, so the in-app container must be active when
		// Start runs; it is hidden on the next lines.
		inAppPage = GameObject.Find ("InAppContainer");
		// Start runs only once, so reactivating this panel later keeps the references found here.
		this.gameObject.SetActive (false);
		inAppPage.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// Update only ever enables; for example at 150 coins the magnet and spin-wheel colliders
		// turn on while shield and booster keep their current state.
		if (PlayerPrefs.GetInt ("coin") >= 100 &&
			!magnetBuy.GetComponent<Collider> ().enabled) {
			magnetBuy.GetComponent<Collider> ().enabled = true;
		}
		if (PlayerPrefs.GetInt ("coin") >= 200 &&
			!shieldBuy.GetComponent<Collider> ().enabled) { 
			shieldBuy.GetComponent<Collider> ().enabled = true;
		}
			
		if (PlayerPrefs.GetInt ("coin") >= 300 &&
			!boosterBuy.GetComponent<Collider> ().enabled) {
			boosterBuy.GetComponent<Collider> ().enabled = true;
		}
			
		if (PlayerPrefs.GetInt ("coin") >= 50 &&
			!spinWheelBuy.GetComponent<Collider> ().enabled) {
			spinWheelBuy.GetComponent<Collider> ().enabled = true;
		}
	}

	public void OnMagnetBuyClick(){
		// A purchase needs the price and an enabled collider: at 250 coins a magnet leaves 150 and
		// adds one magnet. With fewer than 100 coins the click disables the collider until Update
		// sees 100 again.
		if (PlayerPrefs.GetInt ("coin") >= 100 && magnetBuy.GetComponent<Collider> ().enabled) {
			PlayerPrefs.SetInt ("magnet",PlayerPrefs.GetInt("magnet")+ 1);
			magnetCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("magnet") +   string.Empty;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 100);

			coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("coin") +  string.Empty;

		} else if (PlayerPrefs.GetInt ("coin") < 100) {
				magnetBuy.GetComponent<Collider> ().enabled = false;
		}
	}

	public void OnBoosterBuyClick(){
		if (PlayerPrefs.GetInt ("coin") >= 300 && boosterBuy.GetComponent<Collider> ().enabled) {
			PlayerPrefs.SetInt ("booster",PlayerPrefs.GetInt("booster")+ 1);
			boosterCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("booster") +  string.Empty;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 300);
			coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("coin") +   string.Empty;
		} else if (PlayerPrefs.GetInt ("coin") < 300) {
			boosterBuy.GetComponent<Collider> ().enabled = false;
		}
	}

	public void OnShieldBuyClick(){
		if (PlayerPrefs.GetInt ("coin") >= 200 && shieldBuy.GetComponent<Collider> ().enabled) {
			PlayerPrefs.SetInt ("shield",PlayerPrefs.GetInt("shield")+ 1);
			shieldCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("shield") +  string.Empty;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 200);
			coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("coin") +  string.Empty;
		}
		else if (PlayerPrefs.GetInt ("coin") < 200) {
			shieldBuy.GetComponent<Collider> ().enabled = false;
		}
	}


	public void OnSpinWheelBuyClick(){
		if (PlayerPrefs.GetInt ("coin") >= 50 && spinWheelBuy.GetComponent<Collider> ().enabled) {
			PlayerPrefs.SetInt ("spinwheel",PlayerPrefs.GetInt("spinwheel")+ 1);
			spinWheelCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("spinwheel") +  string.Empty;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") - 50);
			coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt("coin") +  string.Empty;
		} else if (PlayerPrefs.GetInt ("coin") < 50) {
			spinWheelBuy.GetComponent<Collider> ().enabled = false;
		}	
	}

	/// <summary>
	/// Touch stays off from here until OnTweenFinished, so a second press during the slide is
	/// ignored.
	/// </summary>
	public void OnBackPress(){
		
		if (GameController.isTouchEnable) {
			isBackPressed = true;
			GetComponent<TweenPosition> ().PlayReverse ();

			GameController.isTouchEnable = false;
		}
	}

	public void OnBuyPress()
	{
		if (GameController.isTouchEnable) {
			isBuyPressed = true;
			GetComponent<TweenPosition> ().PlayReverse ();
			GameController.isTouchEnable = false;
		}
	}

	/// <summary>
	/// Touch is restored first. After Back, the end-of-level panel for whichever flag is set is
	/// reset and slid in with its child rotations (both if both are set) and this panel's rotations
	/// play in reverse; after Buy, the in-app page is shown instead. With neither flag set, only
	/// the label refresh at the end runs.
	/// </summary>
	public void OnTweenFinished(){
		GameController.isTouchEnable = true;

		if (isBackPressed) {
			isBackPressed = false;
			if(GameController.isLevelComplete){
				levelComplete.GetComponent<LevelComplete> ().Reset ();
				levelComplete.GetComponent<TweenPosition> ().PlayForward ();
			}
			if (GameController.isLevelFailed) {
				levelFailedContainer.GetComponent<LevelFailed> ().Reset ();
				levelFailedContainer.GetComponent<TweenPosition> ().PlayForward ();
				TweenRotation[] aTwrotation = levelFailedContainer.GetComponentsInChildren<TweenRotation> () as TweenRotation[];
				foreach (TweenRotation aTween in aTwrotation) {
					aTween.PlayForward ();
				}
			}	
			TweenRotation[] bTwrotation = GetComponentsInChildren <TweenRotation>() as TweenRotation[];
			foreach (TweenRotation aTween  in bTwrotation) {
				aTween.PlayReverse ();
			}

		}
		else if (isBuyPressed) {
			isBuyPressed = false;

			coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("coin") + string.Empty;

			// The page is activated before its tween plays forward, since Start left it inactive.
			inAppPage.SetActive (true);
			inAppPage.GetComponent<TweenPosition> ().PlayForward ();
			TweenRotation[] aTwrotation = inAppPage.GetComponentsInChildren<TweenRotation> () as TweenRotation[];
			foreach (TweenRotation aTween in aTwrotation) {
				aTween.PlayForward ();
			}
			TweenRotation[] bTwrotation = GetComponentsInChildren <TweenRotation>() as TweenRotation[];
			foreach (TweenRotation aTween  in bTwrotation) {
				aTween.PlayReverse ();
			}
		}
		// All counts are reread from PlayerPrefs whichever branch ran.
		magnetCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("magnet") + string.Empty;
		shieldCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("shield") + string.Empty;
		boosterCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("booster") + string.Empty;
		spinWheelCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("spinwheel") + string.Empty;
		coinCount.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("coin") + string.Empty;
	}
}
