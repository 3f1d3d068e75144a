/*
 * Runs the coin shop panel: buy buttons pass a product ID to the Purchaser singleton, and closing
 * slides this panel out before the shop window comes back. A close sets isBackPressed, reverses
 * this panel's TweenPosition and clears the shared GameController.isTouchEnable flag.
 * OnTweenFinished then turns touch back on, refreshes the coin label from the "coin" PlayerPrefs
 * key and, only when a close is pending, shows and tweens in the shop window.
 */
using UnityEngine;

public class InAppController : MonoBehaviour {
    public GameObject _100coinBuy;
    public GameObject _500coinBuy;
    public GameObject _800coinBuy;
    public GameObject _1500coinBuy;
    public GameObject _3000coinBuy;
    public GameObject _10000coinBuy;

    public GameObject shopWindow;
    public GameObject boosterCount;
    public GameObject magnetCount;
    public GameObject shieldCount;
    public GameObject spinWheelCount;
    public GameObject coinCount;

    public TweenPosition tweenPos;


    Collider magnetCollider;
    Collider boosterCollider;
    Collider shieldCollider;
    Collider spinWheelCollider;
    /// <summary>
    /// Marks the running reverse tween as a close, so OnTweenFinished shows the shop window, and
    /// blocks a second back press until then.
    /// </summary>
    bool isBackPressed;
    // Use this for initialization
    void Awake() {
        // Looked up by name, so it replaces any inspector value; GameObject.Find only sees active
        // objects.
        shopWindow = GameObject.Find("ShopWindowContainer");

    }
    void Start() {
        // GetInt returns 0 when no "coin" key is saved yet.
        coinCount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("coin") + "";
    }

    // Update is called once per frame
    void Update() {

    }

    public void On_100_CoinBuyClick() {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin100);
    }


    public void On_500_CoinBuyClick() {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin300);
    }
    public void On_800_CoinBuyClick() {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin1000);
    }
    public void On_1500_CoinBuyClick() {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin2000);
    }
    public void On_3000_CoinBuyClick() {
        Purchaser.instance.BuyConsumable(Purchaser.kProductIDConsumable_coin5000);
    }
    public void On_10000_CoinBuyClick() {
        if (GameController.isTouchEnable) {
            isBackPressed = true;
            GetComponent<TweenPosition>().PlayReverse();
            GameController.isTouchEnable = false;
        }

    }
    public void OnBackPress() {
        // Both checks keep a repeated press from restarting the reverse tween while one is
        // running.
        if (GameController.isTouchEnable && !isBackPressed) {
            isBackPressed = true;
            GetComponent<TweenPosition>().PlayReverse();
            GameController.isTouchEnable = false;
        }

    }

    public void OnTweenFinished() {
        // Touch comes back after every finished tween, forward or reverse.
        GameController.isTouchEnable = true;
        coinCount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("coin") + "";
        if (isBackPressed) {
            isBackPressed = false;
            shopWindow.SetActive(true);
            shopWindow.GetComponent<TweenPosition>().PlayForward();

            // This panel's rotation tweens reverse while the shop's play forward.
            TweenRotation[] tweenRots = GetComponentsInChildren<TweenRotation>();

            foreach (TweenRotation tween in tweenRots) {
                tween.PlayReverse();
            }
            TweenRotation[] shopTweenRots = shopWindow.GetComponentsInChildren<TweenRotation>();

            foreach (TweenRotation tween in shopTweenRots) {
                tween.PlayForward();
            }
        }



    }
    public void OnNoAdsClick() {
        Purchaser.instance.BuyNonConsumable(Purchaser.kProductIDNonConsumable_noadd);
    }
}
