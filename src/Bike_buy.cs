/*
 * Runs the garage purchase dialog for bikes 2, 3 and 4, keeping the coin balance and ownership in
 * PlayerPrefs. A tap on a bike checks the price (2000, 3000 or 5000) and the bike's price key. If
 * the bike can be bought, the tap opens the confirm panel and sets that bike's static pending
 * flag; if not, it plays the insufficient animation. On_click_buy_2 then confirms whichever flag
 * is pending. On_click_cancle and On_click_insufficent_back close the dialog and clear the _once
 * lock that blocks a second tap while a dialog is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bike_buy : MonoBehaviour {

	 /// <summary>
	 /// Set by the first bike tap. Confirm, cancel or the insufficient-coins back clears it, so a
	 /// second tap does nothing while a dialog is open.
	 /// </summary>
	 bool _once;
	/// <summary>
	/// Lets On_click_insufficent_back run its body only once after each tap; every bike tap clears
	/// it again.
	/// </summary>
	bool _once_ok;
	 bool buy_bike_2;
	public GameObject bike_2_price;
	public GameObject bike_3_price;
	public GameObject bike_4_price;
	/// <summary>
	/// These pending-purchase flags are set by the taps and consumed by On_click_buy_2; Start
	/// clears all three.
	/// </summary>
	public static 	bool buy_2;
	public static bool buy_3;
	public static bool buy_4;
	 int coin;
	public GameObject taptobuy;
	public GameObject taptobuy3;
	
	public UILabel count_coin;
	
	void Start ()
    {
		buy_2=false;
		buy_3=false;
		buy_4=false;
		buy_bike_2=false;
		_once=false;
		_once_ok=false;
		
	}
	
	
	void Update ()
    {
// Reads the saved balance every frame, so a deduction shows at once.
count_coin.text=PlayerPrefs.GetInt("coin").ToString();

	}

    public void On_click_insufficent_back()
    {
        if(!_once_ok)
        {
        setting_fir.setting_animation.SetTrigger("insufficent_back");
        taptobuy.SetActive(true);
         taptobuy3.SetActive(true);
         _once_ok=true;
        } 
        _once=false; 
    }

    public void On_click_2()
    {
        if (!_once)
        {
            // Needs at least 2000 coins and an unowned bike (bike_2price 0 or below). For example,
            // 1500 coins goes to the insufficient branch, and so does a bike already bought.
            if (PlayerPrefs.GetInt("coin") >= 2000 && PlayerPrefs.GetInt ("bike_2price")<=0)
            {
                buy_fir.buy_animation.SetTrigger("Down_buy");
               taptobuy.SetActive(false);
                buy_2 = true;
            }
            else
            {
                setting_fir.setting_animation.SetTrigger("insufficent");
                taptobuy.SetActive(false);
            }
            _once = true;
        }
        
        _once_ok=false;
    }

    public void On_click_3()
    {
        if (!_once)
        {
            if (PlayerPrefs.GetInt("coin") >= 3000 && PlayerPrefs.GetInt ("bike_3price")<=0)
            {
                buy_fir.buy_animation.SetTrigger("Down_buy");
                taptobuy3.SetActive(false);
                buy_3 = true;
            }
            else
            {
                setting_fir.setting_animation.SetTrigger("insufficent");
                taptobuy3.SetActive(false);

            }
            _once = true;
        }
        
        
        _once_ok=false;
    }

    public void On_click_4()
    {
        if (!_once)
        {
            if (PlayerPrefs.GetInt ("coin") >= 5000 && PlayerPrefs.GetInt ("bike_4price")<=0)
            {
                buy_fir.buy_animation.SetTrigger("Down_buy");
                buy_4 = true;
            }
            else
            {
                setting_fir.setting_animation.SetTrigger("insufficent");
            }
            _once = true;
        }
        
        
        _once_ok=false;
    }

    public void On_click_buy_2()
    {
        // Checks the pending flags in the order 2, 3, 4 and handles only the first one set; with
        // none set it only closes the panel. For example, confirming bike 3 with 5200 coins leaves
        // 2200 and sets bike_3price to 1.
        buy_fir.buy_animation.SetTrigger("buy_upp");
        if (buy_2)
        {
            PlayerPrefs.SetInt("bike_2price", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 2000);
            print("coin" + coin);
            buy_2 = false;
            // Bike_changes reads bike2Buyed before it saves bike 2 as the current choice.
            PlayerPrefs.SetInt("bike2Buyed", 1);
            back_from_garage_to_main.back_open = true;
        }
        else if (buy_3)
        {
            PlayerPrefs.SetInt("bike_3price", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 3000);
            print("coin" + coin);
            PlayerPrefs.SetInt("bike3Buyed", 1);
            buy_3 = false;
            back_from_garage_to_main.back_open = true;
        }
        else if (buy_4)
        {

            // Bike 4 records ownership only in bike_4price, which Bike_changes.Onclick_4 checks.
            PlayerPrefs.SetInt("bike_4price", 1);
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 5000);
            print("coin" + coin);
            buy_4 = false;
            back_from_garage_to_main.back_open = true;
        }
        // All price tags are hidden after a confirm, whether or not a purchase happened.
        bike_2_price.SetActive(false);
        bike_3_price.SetActive(false);
        bike_4_price.SetActive(false);
        _once = false;
    }

    public void On_click_cancle()
    {
        // Closing the panel also brings back both tap-to-buy prompts and unlocks new taps.
        buy_fir.buy_animation.SetTrigger("buy_upp");
         taptobuy3.SetActive(true);
        taptobuy.SetActive(true);
        _once = false;
    }
}
