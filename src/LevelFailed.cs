/*
 * Shows the level-failed panel once when GameController reports a failure and the player holds no
 * gift box; otherwise it shows the gift box container instead. On first display it pauses the
 * game, slides the panel in through a TweenPosition and updates per-scene best cash and coin
 * records in PlayerPrefs. It credits the running totals only with the amount a new best exceeds
 * the old one. Each button handler uses GameController.isTouchEnable as a one-press gate, raises a
 * flag on SpeedoMeter or another script and plays the slide backwards. Reset hides everything
 * again using the references captured in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFailed : MonoBehaviour
{
    /// <summary>
    /// Static, and copied into the Reason label whenever the two differ, so any assignment shows on
    /// the panel by the next frame.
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
    /// Found in Awake, before Start runs. Reset checks it for null before hiding it.
    /// </summary>
    GameObject giftBoxContainer;

    TweenPosition tweenPos;

    UILabel bestCashLabel;
    UILabel earnedCashLabel;
    UILabel collectedCoinLabel;
    UILabel levelBestCoinLabel;
    UILabel reasonLabel;

    GameObject totalCashContainer;
    GameObject totalCoinContainer;
    GameObject spinWheelContainer;
    GameObject positionContainer;
    GameObject failContainer;
    GameObject spinWheelSprite;

    UILabel totalCashLabel;
    UILabel totalCoinLabel;
    UILabel spinWheelLabel;
    UILabel positionLabel;

    /// <summary>
    /// PlayerPrefs keys for this scene's records: the scene name holds the best cash, and the scene
    /// name plus "coin" holds the best coin count.
    /// </summary>
    string coinPrefs;
    string cashPrefs;

    /// <summary>
    /// One-shot guard so the panel is filled and the records are updated once per failure. Start
    /// and Reset re-arm it.
    /// </summary>
    bool isShowScreen;

    void Awake()
    {
        giftBoxContainer = GameObject.Find("GifBoxContainer");

        if(SceneManager.GetActiveScene().name == "Endless")
        {
            giftBoxContainer.SetActive(false);
        }
    }

    void Start()
    {
        isShowScreen = true;

        cashPrefs = SceneManager.GetActiveScene().name;
        coinPrefs = cashPrefs + "coin";

        tweenPos = GetComponent<TweenPosition>();
        // The slide-in waits 1.5 seconds. The gift box branch and Reset shorten this delay.
        tweenPos.delay = 1.5f;
        tweenPos.enabled = false;

        bestCashLabel = levelBestCah.GetComponent<UILabel>();
        earnedCashLabel = earnedCash.GetComponent<UILabel>();
        bestContainer.SetActive(false);

        bestCoinContainer.SetActive(false);
        collectedCoinLabel = collectedCoin.GetComponent<UILabel>();
        levelBestCoinLabel = levelBestCoin.GetComponent<UILabel>();

        reasonText = "Try again.";
        // Replaces any Reason object set in the Inspector with the child named Reason.
        reason = transform.FindChild("Reason").gameObject;
        reasonLabel = reason.GetComponent<UILabel>();
        reason.GetComponent<TweenRotation>().enabled = false;

        totalCashContainer = GameObject.Find("TotalCashContainer2");
        totalCashLabel = totalCashContainer.transform.FindChild("TotalCash").gameObject.GetComponent<UILabel>();
        totalCashContainer.SetActive(false);

        totalCoinContainer = GameObject.Find("TotalCoinContainer2");
        totalCoinLabel = totalCoinContainer.transform.FindChild("TotalCoin").gameObject.GetComponent<UILabel>();
        totalCoinContainer.SetActive(false);

        spinWheelContainer = GameObject.Find("SpinWheelContainer2");
        spinWheelLabel = spinWheelContainer.transform.FindChild("TotalSpinWheel").gameObject.GetComponent<UILabel>();
        // The fourth child of the container is taken as the wheel sprite, whose rotation tween
        // runs only while spins remain.
        spinWheelSprite = spinWheelContainer.transform.GetChild(3).gameObject;
        spinWheelContainer.SetActive(false);

        positionContainer = GameObject.Find("PositionContainer2");
        positionLabel = positionContainer.transform.FindChild("PositionLabel").gameObject.GetComponent<UILabel>();
        positionContainer.SetActive(false);

        failContainer = GameObject.Find("FailContainer");
        failContainer.SetActive(false);
    }
	
	void Update ()
    {
        if(PlayerController.isDestroyPlayer)
        {
            // Checked every frame, so once the player is destroyed this message wins over the
            // default "Try again.".
            reasonText = "You died. Complete the race";
        }

        // The coin total is re-synced every frame, so coins credited while the panel is open still
        // show up.
        if(totalCoinLabel.text != PlayerPrefs.GetInt("coin") + string.Empty)
        {
            totalCoinLabel.text = PlayerPrefs.GetInt("coin") + string.Empty;
        }

        if(reasonLabel.text != reasonText)
        {
            reasonLabel.text = reasonText;
        }

        // The guard lets this branch run only on the first failed frame without a gift box.
        // Pausing here also stops objects that check GameController.isPaused.
        if(GameController.isLevelFailed && !PlayerController.isGotGiftBox && isShowScreen)
        {
            isShowScreen = false;
            GameController.isPaused = true;

            tweenPos.enabled = true;
            tweenPos.PlayForward();

            bestContainer.SetActive(true);
            bestCoinContainer.SetActive(true);
            reason.GetComponent<TweenRotation>().enabled = true;
            failContainer.SetActive(true);
            positionContainer.SetActive(true);
            totalCashContainer.SetActive(true);
            totalCoinContainer.SetActive(true);
            spinWheelContainer.SetActive(true);

            failContainer.GetComponent<TweenRotation>().PlayForward();
                
            // Example: with a stored best of 800 and 1000 earned, val is 200, the best becomes
            // 1000 and TotalCash grows by 200. Earning 600 leaves both values unchanged, so
            // replaying a level only adds the improvement.
            if(PlayerPrefs.GetInt(cashPrefs) < PlayerController.thisLevelCash)
            {
                int val = PlayerController.thisLevelCash - PlayerPrefs.GetInt(cashPrefs);
                PlayerPrefs.SetInt(cashPrefs, PlayerController.thisLevelCash);
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + val);
                PlayerPrefs.Save();
            }

            // Same rule for coins: the "coin" total grows only by how much this run beats the
            // stored best.
            if(PlayerPrefs.GetInt(coinPrefs) < PlayerController.thisLevelCoins)
            {
                int val = PlayerController.thisLevelCoins - PlayerPrefs.GetInt(coinPrefs);
                PlayerPrefs.SetInt(coinPrefs, PlayerController.thisLevelCoins);
                PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") + val);
                PlayerPrefs.Save();
            }

            // Filled after the record update, so the best label already includes a record set in
            // this run.
            bestCashLabel.text = "$" + PlayerPrefs.GetInt(cashPrefs).ToString();
            earnedCashLabel.text =  "$" + PlayerController.thisLevelCash + "";
            levelBestCoinLabel.text = string.Empty + PlayerPrefs.GetInt(coinPrefs).ToString();
            collectedCoinLabel.text = string.Empty + PlayerController.thisLevelCoins.ToString();
            totalCashLabel.text = PlayerPrefs.GetInt("TotalCash") + string.Empty;
            totalCoinLabel.text = PlayerPrefs.GetInt("coin") + string.Empty;
            spinWheelLabel.text = PlayerPrefs.GetInt("spinwheel") + string.Empty;

            // The wheel sprite rotates only while at least one spin is stored. It stays still at
            // zero or below.
            if(PlayerPrefs.GetInt("spinwheel") <= 0)
            {
                spinWheelSprite.GetComponent<TweenRotation>().enabled = false;
            }
            else if(PlayerPrefs.GetInt("spinwheel") > 0)
            {
                spinWheelSprite.GetComponent<TweenRotation>().enabled = true;
            }

            if(SceneManager.GetActiveScene().name != "Endless")
            {
                // Cash earned maps to the finishing place: 3000 is first, 1500 second and 500
                // third. Any amount of 50 or less shows X. Any other amount leaves the label as it
                // was.
                if(PlayerController.thisLevelCash == 3000)
                {
                    positionLabel.text = "1";
                }
                else if(PlayerController.thisLevelCash == 1500)
                {
                    positionLabel.text = "2";
                }
                else if(PlayerController.thisLevelCash == 500)
                {
                    positionLabel.text = "3";
                }
                else if(PlayerController.thisLevelCash <= 50 && !PlayerController.isDestroyPlayer)
                {
                    positionLabel.text = "X";
                }
                else if(PlayerController.thisLevelCash <= 50 && PlayerController.isDestroyPlayer)
                {
                    positionLabel.text = "X";
                }
                
            }

            if(SceneManager.GetActiveScene().name == "Endless")
            {
                // The division is integral, so a distance of 2750 shows "2 km".
                positionLabel.text = SpeedoMeter.distance / 1000 + " km";

                // A new distance record is stored and then submitted to the leaderboard through
                // _GoogleService.
                if(PlayerPrefs.GetInt("MaxDist") < SpeedoMeter.distance / 1000)
                {
                    PlayerPrefs.SetInt("MaxDist", SpeedoMeter.distance / 1000);

                    _GoogleService.SubmitScore(PlayerPrefs.GetInt("MaxDist"), "YOUR_LEADERBOARD_ID");
                }

                // In Endless, the best label shows the distance record instead of cash.
                bestCashLabel.text = "" + PlayerPrefs.GetInt("MaxDist") + " km";
            }
        }

        else if(GameController.isLevelFailed && PlayerController.isGotGiftBox && !giftBoxContainer.activeInHierarchy)
        {
            // The container is activated only once, because activeInHierarchy becomes true.
            // Touches are blocked, and the near-zero delay makes a later slide-in start almost at
            // once.
            giftBoxContainer.SetActive(true);
            GameController.isTouchEnable = false;
            tweenPos.delay = 0.001f;
        }
    }

    /// <summary>
    /// Clearing isTouchEnable first means later taps are ignored until other code enables touches
    /// again. The reload itself is signalled through SpeedoMeter.reloadNow while the panel slides
    /// out.
    /// </summary>
    public void ReplayPressed()
    {
        if(GameController.isTouchEnable)
        {
            GameController.isTouchEnable = false;
            SpeedoMeter.reloadNow = true;
            tweenPos.enabled = true;
            tweenPos.PlayReverse();
        }
    }

    public void HomePressed()
    {
        if(GameController.isTouchEnable)
        {
            GameController.isTouchEnable = false;
            SpeedoMeter.homePressed = true;
            tweenPos.enabled = true;
            tweenPos.PlayReverse();
        }
    }

    /// <summary>
    /// Same gate as the other handlers. The order of the flag and the reversed tween does not
    /// matter, because both are set within one call.
    /// </summary>
    public void NextPressed()
    {
        if(GameController.isTouchEnable)
        {
            SpeedoMeter.nextPressed = true;
            tweenPos.enabled = true;
            tweenPos.PlayReverse();
            GameController.isTouchEnable = false;
        }
    }

    /// <summary>
    /// Also reverses the fail badge's rotation tween while the panel slides out.
    /// </summary>
    public void ShopPressed()
    {
        if(GameController.isTouchEnable)
        {
            SpeedoMeter.shopPressed = true;
            tweenPos.enabled = true;
            tweenPos.PlayReverse();
            failContainer.GetComponent<TweenRotation>().PlayReverse();
            GameController.isTouchEnable = false;
        }
    }

    /// <summary>
    /// Requires at least one stored spin and no spin already requested. It records the current
    /// build index in PlayerPrefs, then uses up one spin.
    /// </summary>
    public void SpinWheelPressed()
    {
        if(GameController.isTouchEnable && PlayerPrefs.GetInt("spinwheel") > 0 && !SpeedoMeter.spinWheelPressed)
        {
            SpeedoMeter.spinWheelPressed = true;
            tweenPos.enabled = true;
            tweenPos.PlayReverse();
            failContainer.GetComponent<TweenRotation>().PlayReverse();
            GameController.isTouchEnable = false;
            PlayerPrefs.SetInt("activeSceneIndex", SceneManager.GetActiveScene().buildIndex);
            PlayerPrefs.SetInt("spinwheel", PlayerPrefs.GetInt("spinwheel") - 1);
        }
    }

    /// <summary>
    /// Unlike Start, it empties reasonText and uses a 0.01 second delay. It relies on the container
    /// fields, which only Start assigns, so Start must have run first.
    /// </summary>
    public void Reset()
    {
        isShowScreen = true;
        tweenPos = GetComponent<TweenPosition>();
        tweenPos.delay = 0.01f;
        tweenPos.enabled = false;

        bestCashLabel = levelBestCah.GetComponent<UILabel>();
        earnedCashLabel = earnedCash.GetComponent<UILabel>();
        bestContainer.SetActive(false);

        bestCoinContainer.SetActive(false);
        collectedCoinLabel = collectedCoin.GetComponent<UILabel>();
        levelBestCoinLabel = levelBestCoin.GetComponent<UILabel>();

        reasonText = string.Empty;
        reasonLabel = reason.GetComponent<UILabel>();
        reason.GetComponent<TweenRotation>().enabled = false;

        if(giftBoxContainer != null)
        {
            giftBoxContainer.SetActive(false);
        }

        totalCashLabel = totalCashContainer.transform.FindChild("TotalCash").gameObject.GetComponent<UILabel>();
        totalCashContainer.SetActive(false);

        totalCoinLabel = totalCoinContainer.transform.FindChild("TotalCoin").gameObject.GetComponent<UILabel>();
        totalCoinContainer.SetActive(false);

        spinWheelLabel = spinWheelContainer.transform.FindChild("TotalSpinWheel").gameObject.GetComponent<UILabel>();
        spinWheelContainer.SetActive(false);

        positionLabel = positionContainer.transform.FindChild("PositionLabel").gameObject.GetComponent<UILabel>();
        positionContainer.SetActive(false);

        failContainer.SetActive(false);
    }

    /// <summary>
    /// Only raises flags on FbScript. The share and invite actions happen where those flags are
    /// read.
    /// </summary>
    public void OnFbShareClick()
    {
        FbScript.fbShare = true;
    }

    public void OnFbInviteClick()
    {
        FbScript.fbInvite = true;
    }

    /// <summary>
    /// Sets GameController.isCallVideo, leaving playback to whichever code reads that flag.
    /// </summary>
    public void OnWatchVideoClick()
    {
        GameController.isCallVideo = true;
    }

    /// <summary>
    /// Opens the same leaderboard that Update submits distance records to.
    /// </summary>
    public void OnLeaderBoardClick()
    {
        _GoogleService.ShowLeaderBoard("YOUR_LEADERBOARD_ID");
    }
}
