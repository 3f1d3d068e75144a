/*
 * Drives the end-of-level results panel. Start caches labels and container references, then hides
 * the containers. LateUpdate mirrors the static reasonText and the saved coin total every frame,
 * and shows the panel once when the level is complete, no gift box is pending and cash was earned.
 * While showing it, LateUpdate saves per-scene best cash and coins in PlayerPrefs and adds only
 * the improvement to the running totals. Each button sets a static flag on SpeedoMeter, FbScript
 * or GameController, plays the tweens in reverse and blocks further touches. Reset restores the
 * hidden state using the references Start cached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using  Facebook.Unity;

public class LevelComplete : MonoBehaviour {

	/// <summary>
	/// Other code can set this text, and LateUpdate copies it into the reason label whenever the
	/// two differ. Start and Reset clear it.
	/// </summary>
	public static string reasonText;
	public GameObject levelBestCah;
	public GameObject earnedCash;
	public GameObject bestContainer;
	public GameObject bestCoinContainer;
	public GameObject collectedCoin;
	public GameObject levelBestCoin;
	public GameObject reason;
    /// <summary>
    /// This is a one-shot latch. LateUpdate clears it on the first frame the panel appears, so the
    /// saves and label updates happen only once until Reset sets it true again.
    /// </summary>
    public bool isShowScreen; 
    /// <summary>
    /// These are PlayerPrefs keys for this scene's best results. For a scene named "Level1", cash
    /// is stored under "Level1" and coins under "Level1coin".
    /// </summary>
    private string coinPrefs; 
	private string cashPrefs; 
	private UILabel bestCashLabel;
	private UILabel earnedCashLabel;
	private UILabel collectedCoinLabel;
	private UILabel levelBestCoinLabel;
	private UILabel reasonLabel;
	private TweenPosition tweenPos;

	private GameObject giftBoxContainer;
	private GameObject totalCashContainer;
	private GameObject totalCoinContainer;
	private GameObject spinWheelContainer;
	private GameObject positionContainer;
	private GameObject completeContainer;
	private GameObject spinWheelSprite;
	private UILabel totalCashLabel;
	private UILabel totalCoinLabel;
	private UILabel spinWheelLabel;
	private UILabel positionLabel;

    private void Start()
    {
        isShowScreen = true;
        cashPrefs = SceneManager.GetActiveScene().name;
        coinPrefs = cashPrefs + "coin";

        this.tweenPos = this.GetComponent<TweenPosition>();
        this.tweenPos.delay = 0.1f;
        this.tweenPos.enabled = false;

        this.bestCashLabel = this.levelBestCah.GetComponent<UILabel>();
        this.earnedCashLabel = this.earnedCash.GetComponent<UILabel>();
        this.bestContainer.SetActive(false);
        this.bestCoinContainer.SetActive(false);
        this.collectedCoinLabel = this.collectedCoin.GetComponent<UILabel>();
        this.levelBestCoinLabel = this.levelBestCoin.GetComponent<UILabel>();

        LevelComplete.reasonText = string.Empty;
        // The child named "Reason" replaces whatever was assigned in the inspector.
        this.reason = transform.FindChild("Reason").gameObject;
        this.reasonLabel = this.reason.GetComponent<UILabel>();
        this.reason.GetComponent<TweenRotation>().enabled = false;

        // GameObject.Find returns only active objects, so these lookups must happen before the
        // containers are hidden below. For that reason Reset reuses the cached references instead
        // of searching again.
        this.giftBoxContainer = GameObject.Find("GifBoxContainer");
        this.giftBoxContainer.SetActive(false);

        this.totalCashContainer = GameObject.Find("TotalCashContainer");
        this.totalCashLabel = this.totalCashContainer.transform.FindChild("TotalCash").gameObject.GetComponent<UILabel>();
        this.totalCashContainer.SetActive(false);

        this.totalCoinContainer = GameObject.Find("TotalCoinContainer");
        this.totalCoinLabel = this.totalCoinContainer.transform.FindChild("TotalCoin").gameObject.GetComponent<UILabel>();
        this.totalCoinContainer.SetActive(false);

        this.spinWheelContainer = GameObject.Find("SpinWheelContainer");
        this.spinWheelLabel = this.spinWheelContainer.transform.FindChild("TotalSpinWheel").gameObject.GetComponent<UILabel>();
        // The spinning sprite is picked by position, as the fourth child of the container, so
        // reordering children there changes which object rotates.
        this.spinWheelSprite = this.spinWheelContainer.transform.GetChild(3).gameObject;
        this.spinWheelContainer.SetActive(false);

        this.positionContainer = GameObject.Find("PositionContainer");
        this.positionLabel = this.positionContainer.transform.FindChild("PositionLabel").gameObject.GetComponent<UILabel>();
        this.positionContainer.SetActive(false);

        this.completeContainer = GameObject.Find("CompleteContainer");
        this.completeContainer.SetActive(false);
    }

	void LateUpdate ()
	{
        if (reasonLabel.text != LevelComplete.reasonText)
        {
            reasonLabel.text = LevelComplete.reasonText;
        }
        // PlayerPrefs is read twice every frame here, and the label is rewritten only when the
        // text differs.
        if(totalCoinLabel.text != PlayerPrefs.GetInt("coin") + string.Empty)
        {
            totalCoinLabel.text = PlayerPrefs.GetInt("coin") + string.Empty;
        }

        // All four conditions must hold. A level finished with zero cash, or one that awarded a
        // gift box, never reaches this branch.
        if (GameController.isLevelComplete && !PlayerController.isGotGiftBox && PlayerController.thisLevelCash > 0 && this.isShowScreen)
        {
            this.isShowScreen = false;
            this.tweenPos.enabled = true;
            this.tweenPos.PlayForward();

            this.bestContainer.SetActive(true);
            this.bestCoinContainer.SetActive(true);
            this.reason.GetComponent<TweenRotation>().enabled = true;

            this.completeContainer.SetActive(true);
            this.positionContainer.SetActive(true);
            this.totalCashContainer.SetActive(true);
            this.totalCoinContainer.SetActive(true);
            this.spinWheelContainer.SetActive(true);

            this.completeContainer.GetComponent<TweenRotation>().PlayForward();

            //saving level best cash points if current cash greater than previous cash
            if (PlayerPrefs.GetInt(cashPrefs) < PlayerController.thisLevelCash)
            {
                // Only the gain over the saved best is added to the total. For example, a best of
                // 1500 and a run earning 3000 store 3000 and add 1500 to "TotalCash", while a run
                // of 1000 against that best adds nothing.
                int cash = PlayerController.thisLevelCash - PlayerPrefs.GetInt(cashPrefs);
                PlayerPrefs.SetInt(cashPrefs, PlayerController.thisLevelCash);
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + cash);
                PlayerPrefs.Save();
            }

            //saving level best coin if current coin greater than previous coin
            if (PlayerPrefs.GetInt(coinPrefs) < PlayerController.thisLevelCoins)
            {
                // Coins follow the same rule. A best of 20 and a run collecting 35 store 35 and
                // add 15 to the "coin" total that LateUpdate displays every frame.
                int coin = PlayerController.thisLevelCoins - PlayerPrefs.GetInt(coinPrefs);
                PlayerPrefs.SetInt(coinPrefs, PlayerController.thisLevelCoins);
                PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + coin);
                PlayerPrefs.Save();
            }

            //setting level best, earned, coin, collected coin values to score board
            this.bestCashLabel.text = "$" + PlayerPrefs.GetInt(cashPrefs).ToString();
            // This shows what the run earned, which may be lower than the best shown above it.
            this.earnedCashLabel.text = "$" + PlayerController.thisLevelCash;

            this.levelBestCoinLabel.text = string.Empty + PlayerPrefs.GetInt(coinPrefs).ToString();
            this.collectedCoinLabel.text = string.Empty + PlayerController.thisLevelCoins;

            this.totalCashLabel.text = PlayerPrefs.GetInt("TotalCash") + string.Empty;
            this.totalCoinLabel.text = PlayerPrefs.GetInt("coin") + string.Empty;
            this.spinWheelLabel.text = PlayerPrefs.GetInt("spinwheel") + string.Empty;

            
            // The wheel icon spins only while at least one saved spin is left.
            if(PlayerPrefs.GetInt("spinwheel") <= 0)
            {
                this.spinWheelSprite.GetComponent<TweenRotation>().enabled = false;
            }
            else if(PlayerPrefs.GetInt("spinwheel") > 0)
            {
                this.spinWheelSprite.GetComponent<TweenRotation>().enabled = true;
            }

            // Exact cash amounts map to a finishing position: 3000 gives "1", 1500 gives "2", 500
            // gives "3", and 50 or less gives "X". Any other amount leaves the label text
            // unchanged.
            if (PlayerController.thisLevelCash == 3000)
            {
                this.positionLabel.text = "1";
            }
            else if (PlayerController.thisLevelCash == 1500)
            {
                this.positionLabel.text = "2";
            }
            else if (PlayerController.thisLevelCash == 500)
            {
                this.positionLabel.text = "3";
            }
            else if (PlayerController.thisLevelCash <= 50)
            {
                this.positionLabel.text = "X";
            }
        }
        else if(GameController.isLevelComplete && PlayerController.isGotGiftBox && !this.giftBoxContainer.activeInHierarchy)
        {
            // The activeInHierarchy check makes this run once. It shows the gift box, shortens
            // both tween delays and disables touch until other code enables it again.
            this.giftBoxContainer.SetActive(true);
            this.giftBoxContainer.GetComponent<TweenPosition>().delay = 0.001f;
            GameController.isTouchEnable = false;
            this.tweenPos.delay = 0.001f;
        }
	}

	public void ReplayPressed ()
	{
		// Unlike the other navigation buttons, this one does not check isTouchEnable first.
		SpeedoMeter.reloadNow=true;
		this.tweenPos.enabled = true;
		this.tweenPos.PlayReverse();
		GameController.isTouchEnable = false;
	}
    
	public void HomePressed ()
	{
	    // Each navigation button follows the same pattern: it acts only while touch is enabled,
	    // raises its SpeedoMeter flag, slides the panel out with the reversed tween, and disables
	    // touch so a second tap does nothing.
	    if(GameController.isTouchEnable)
        {
			SpeedoMeter.homePressed = true;
			this.tweenPos.enabled = true;
			this.tweenPos.PlayReverse();
			GameController.isTouchEnable = false;
        }
	}

	public void NextPressed()
	{
        if (GameController.isTouchEnable)
        {
			SpeedoMeter.nextPressed = true;
			this.tweenPos.enabled = true;
			this.tweenPos.PlayReverse();	
			GameController.isTouchEnable = false;
        }
	}

	public void ShopPressed ()
	{
		if (GameController.isTouchEnable) {
			SpeedoMeter.shopPressed = true;
			this.tweenPos.enabled = true;
			this.tweenPos.PlayReverse();	
			this.completeContainer.GetComponent<TweenRotation>().PlayReverse();
			GameController.isTouchEnable = false;
		}
	}

	public void SpinWheelPressed ()
	{
		// Nothing happens without a saved spin. A tap uses one spin, so a count of 2 becomes 1.
		if (GameController.isTouchEnable && PlayerPrefs.GetInt("spinwheel") > 0) {
			SpeedoMeter.spinWheelPressed = true;
			this.tweenPos.enabled = true;
			this.tweenPos.PlayReverse ();	
			this.completeContainer.GetComponent<TweenRotation> ().PlayReverse ();
			GameController.isTouchEnable = false;
			// The current scene's build index is stored under "activeSceneIndex" before leaving.
			PlayerPrefs.SetInt ("activeSceneIndex", SceneManager.GetActiveScene ().buildIndex);
			PlayerPrefs.SetInt ("spinwheel", PlayerPrefs.GetInt ("spinwheel") - 1);
		}
	}

	public void OnLeagueClick ()
	{
		if (GameController.isTouchEnable) {
			// Reload goes back to this level's league list.
			SpeedoMeter.isLeaguePressed = true;
			this.tweenPos.enabled = true;
			this.tweenPos.PlayReverse ();
			this.completeContainer.GetComponent<TweenRotation> ().PlayReverse ();
			GameController.isTouchEnable = false;
		}
	}

	public void Reset()
	{
        // This repeats Start but with a 0.01 s tween delay, and it reuses the stored reason and
        // container references. Start must therefore have run first, or these fields are still
        // null.
        this.isShowScreen = true;
        cashPrefs = SceneManager.GetActiveScene().name;
        coinPrefs = cashPrefs + "coin";

        this.tweenPos = this.GetComponent<TweenPosition>();
        this.tweenPos.delay = 0.01f;
        this.tweenPos.enabled = false;

        this.bestCashLabel = this.levelBestCah.GetComponent<UILabel>();
        this.earnedCashLabel = this.earnedCash.GetComponent<UILabel>();
        this.bestContainer.SetActive(false);
        this.bestCoinContainer.SetActive(false);
        this.collectedCoinLabel = this.collectedCoin.GetComponent<UILabel>();
        this.levelBestCoinLabel = this.levelBestCoin.GetComponent<UILabel>();

        LevelComplete.reasonText = string.Empty;
        this.reasonLabel = this.reason.GetComponent<UILabel>();
        this.reason.GetComponent<TweenRotation>().enabled = false;
        // The gift box reference comes only from Start's Find, so it is checked for null before
        // being hidden.
        if(this.giftBoxContainer != null)
        {
            this.giftBoxContainer.SetActive(false);
        }

        // The labels are looked up again under the cached containers and then hidden, which
        // returns the panel to its pre-show state.
        this.totalCashLabel = this.totalCashContainer.transform.FindChild("TotalCash").gameObject.GetComponent<UILabel>();
        this.totalCashContainer.SetActive(false);

        this.totalCoinLabel = this.totalCoinContainer.transform.FindChild("TotalCoin").gameObject.GetComponent<UILabel>();
        this.totalCoinContainer.SetActive(false);

        this.spinWheelLabel = this.spinWheelContainer.transform.FindChild("TotalSpinWheel").gameObject.GetComponent<UILabel>();
        this.spinWheelContainer.SetActive(false);

        this.positionLabel = this.positionContainer.transform.FindChild("PositionLabel").gameObject.GetComponent<UILabel>();
        this.positionContainer.SetActive(false);

        this.completeContainer.SetActive(false);
	}

	public void OnFbShareClick ()
	{
		// This only sets a static flag on FbScript. The share itself is not started from this
		// method.
		FbScript.fbShare = true;
	}

	public void OnFbInviteClick ()
	{
		FbScript.fbInvite = true;
	}
	
	/// <summary>
	/// This only raises GameController.isCallVideo and does nothing else here.
	/// </summary>
	public void OnWatchVideoClick ()
	{
		GameController.isCallVideo = true;
	}

    public void OnLeaderBoardClick ()
    {
        // This opens the leaderboard through _GoogleService, passing a fixed id string.
        _GoogleService.ShowLeaderBoard ("YOUR_LEADERBOARD_ID");
    }
}
