/*
 * Runs the mode and league selection screens. Start stores a default traffic side and recomputes
 * four league cash totals from per-level PlayerPrefs keys. On the object named UI Root in build
 * indices 6 to 9, it then writes that league's total and ten level values into labels. Each public
 * click handler starts an asynchronous load of a fixed build index, guarded by the static
 * IsTouchEnable1 flag so that only one load starts per screen. The started operation is kept in
 * ao, which makes OnGUI draw a full-screen Loading button.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class endless_one_way : MonoBehaviour
{
    /// <summary>
    /// These are ten labels filled in Start with the stored values of the current league's levels,
    /// l1 for its first level and l10 for its last.
    /// </summary>
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject l4;
    public GameObject l5;
    public GameObject l6;
    public GameObject l7;
    public GameObject l8;
    public GameObject l9;
    public GameObject l10;
    /// <summary>
    /// This label shows "$" + total + "/30000", so a total of 12500 reads $12500/30000.
    /// </summary>
    public GameObject totalTextLeague;

    /// <summary>
    /// Every handler that starts a load sets this, and once it is non-null OnGUI draws the Loading
    /// button on each GUI pass.
    /// </summary>
    private AsyncOperation ao;

    /// <summary>
    /// Being static, the flag is shared by every instance of this class and is also read and
    /// written by le_1_to_leagues. True lets the next gated click start a scene load, and that
    /// click sets it false.
    /// </summary>
    public static bool IsTouchEnable1;

    // Use this for initialization
    void Start()
    {
        // This reopens the gate whenever a screen with this script starts, because a gated click
        // on the previous screen leaves it false.
        IsTouchEnable1 = true;
        // A missing key reads as 0, so on a first run, or for any value other than 1 or 2, side is
        // reset to 1, the same value RightHandDrive stores.
        if ((PlayerPrefs.GetInt("side") != 1) && (PlayerPrefs.GetInt("side") != 2))
        {

            PlayerPrefs.SetInt("side", 1);//traffic side
        }

        // Totals are recomputed before the labels are filled, so the totals shown match the
        // current per-level values.
        AddLeagueCash();

        // Only the instance on the object named UI Root fills labels; instances on other objects
        // still run the steps above but leave the label fields untouched.
        if (transform.name == "UI Root")
        {

            // Build indices 6 to 9 each show one league. Index b reads keys (b-6)*10+1 to
            // (b-6)*10+10 and League(b-5)Total, so index 8 reads keys 21 to 30 and League3Total.
            // Any other index fills no labels.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 6)
            {

                // A missing key reads as 0, so an unplayed level shows 0.
                totalTextLeague.GetComponent<UILabel>().text = "$" + PlayerPrefs.GetInt("League1Total") + "/30000";
                l1.GetComponent<UILabel>().text = PlayerPrefs.GetInt("1") + "";

                l2.GetComponent<UILabel>().text = PlayerPrefs.GetInt("2") + "";

                l3.GetComponent<UILabel>().text = PlayerPrefs.GetInt("3") + "";

                l4.GetComponent<UILabel>().text = PlayerPrefs.GetInt("4") + "";

                l5.GetComponent<UILabel>().text = PlayerPrefs.GetInt("5") + "";

                l6.GetComponent<UILabel>().text = PlayerPrefs.GetInt("6") + "";

                l7.GetComponent<UILabel>().text = PlayerPrefs.GetInt("7") + "";

                l8.GetComponent<UILabel>().text = PlayerPrefs.GetInt("8") + "";

                l9.GetComponent<UILabel>().text = PlayerPrefs.GetInt("9") + "";

                l10.GetComponent<UILabel>().text = PlayerPrefs.GetInt("10") + "";

            }

            // This uses the same layout as index 6 shifted by ten keys: keys 11 to 20 and
            // League2Total.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 7)
            {


                totalTextLeague.GetComponent<UILabel>().text = "$" + PlayerPrefs.GetInt("League2Total") + "/30000";
                l1.GetComponent<UILabel>().text = PlayerPrefs.GetInt("11") + "";

                l2.GetComponent<UILabel>().text = PlayerPrefs.GetInt("12") + "";

                l3.GetComponent<UILabel>().text = PlayerPrefs.GetInt("13") + "";

                l4.GetComponent<UILabel>().text = PlayerPrefs.GetInt("14") + "";

                l5.GetComponent<UILabel>().text = PlayerPrefs.GetInt("15") + "";

                l6.GetComponent<UILabel>().text = PlayerPrefs.GetInt("16") + "";

                l7.GetComponent<UILabel>().text = PlayerPrefs.GetInt("17") + "";

                l8.GetComponent<UILabel>().text = PlayerPrefs.GetInt("18") + "";

                l9.GetComponent<UILabel>().text = PlayerPrefs.GetInt("19") + "";

                l10.GetComponent<UILabel>().text = PlayerPrefs.GetInt("20") + "";

            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 8)
            {


                totalTextLeague.GetComponent<UILabel>().text = "$" + PlayerPrefs.GetInt("League3Total") + "/30000";
                l1.GetComponent<UILabel>().text = PlayerPrefs.GetInt("21") + "";

                l2.GetComponent<UILabel>().text = PlayerPrefs.GetInt("22") + "";

                l3.GetComponent<UILabel>().text = PlayerPrefs.GetInt("23") + "";

                l4.GetComponent<UILabel>().text = PlayerPrefs.GetInt("24") + "";

                l5.GetComponent<UILabel>().text = PlayerPrefs.GetInt("25") + "";

                l6.GetComponent<UILabel>().text = PlayerPrefs.GetInt("26") + "";

                l7.GetComponent<UILabel>().text = PlayerPrefs.GetInt("27") + "";

                l8.GetComponent<UILabel>().text = PlayerPrefs.GetInt("28") + "";

                l9.GetComponent<UILabel>().text = PlayerPrefs.GetInt("29") + "";

                l10.GetComponent<UILabel>().text = PlayerPrefs.GetInt("30") + "";

            }

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 9)
            {

                totalTextLeague.GetComponent<UILabel>().text = "$" + PlayerPrefs.GetInt("League4Total") + "/30000";
                l1.GetComponent<UILabel>().text = PlayerPrefs.GetInt("31") + "";

                l2.GetComponent<UILabel>().text = PlayerPrefs.GetInt("32") + "";

                l3.GetComponent<UILabel>().text = PlayerPrefs.GetInt("33") + "";

                l4.GetComponent<UILabel>().text = PlayerPrefs.GetInt("34") + "";

                l5.GetComponent<UILabel>().text = PlayerPrefs.GetInt("35") + "";

                l6.GetComponent<UILabel>().text = PlayerPrefs.GetInt("36") + "";

                l7.GetComponent<UILabel>().text = PlayerPrefs.GetInt("37") + "";

                l8.GetComponent<UILabel>().text = PlayerPrefs.GetInt("38") + "";

                l9.GetComponent<UILabel>().text = PlayerPrefs.GetInt("39") + "";

                l10.GetComponent<UILabel>().text = PlayerPrefs.GetInt("40") + "";

            }

        }

    }


    /// <summary>
    /// Both endless buttons load build index 11 and differ only in the way value stored, 1 here and
    /// 2 in on_click_twoway. The value is written in the same click, so it is already stored when
    /// the loaded scene starts.
    /// </summary>
    public void on_click_oneway()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(11);
            PlayerPrefs.SetInt("way", 1);
            // Closing the gate makes repeated taps on this or any other gated button do nothing
            // while the load runs.
            IsTouchEnable1 = false;
        }
    }

    public void on_click_twoway()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(11);
            PlayerPrefs.SetInt("way", 2);
            IsTouchEnable1 = false;
        }
    }

    /// <summary>
    /// The side buttons are not gated and load no scene; they only overwrite side, with 1 here and
    /// 2 in LeftHandDrive.
    /// </summary>
    public void RightHandDrive()
    {

        PlayerPrefs.SetInt("side", 1);
    }

    public void LeftHandDrive()
    {
        PlayerPrefs.SetInt("side", 2);
    }

    /// <summary>
    /// Time attack loads build index 12 and stores no way value, so whatever way was stored last
    /// stays in place.
    /// </summary>
    public void TimeAttack()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(12);
            IsTouchEnable1 = false;
        }
    }

    /// <summary>
    /// Rc1 to Rc10 load build indices 13 to 22, index 12 + n for Rcn, so Rc5 loads 17.
    /// </summary>
    public void Rc1()
    {
        if (IsTouchEnable1)
        {
            // Each handler from here on follows the same pattern: check the gate, start the load,
            // close the gate.
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(13); IsTouchEnable1 = false;
        }
    }

    public void Rc2()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(14); IsTouchEnable1 = false;
        }
    }

    public void Rc3()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(15); IsTouchEnable1 = false;
        }
    }

    public void Rc4()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(16); IsTouchEnable1 = false;
        }
    }

    public void Rc5()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(17); IsTouchEnable1 = false;
        }
    }

    public void Rc6()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(18); IsTouchEnable1 = false;
        }
    }

    public void Rc7()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(19); IsTouchEnable1 = false;
        }
    }

    public void Rc8()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(20); IsTouchEnable1 = false;
        }
    }

    public void Rc9()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(21); IsTouchEnable1 = false;
        }
    }

    public void Rc10()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(22); IsTouchEnable1 = false;
        }
    }

    /// <summary>
    /// SC1 to SC10 load build indices 23 to 32, index 22 + n for SCn, so SC4 loads 26.
    /// </summary>
    public void SC1()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(23); IsTouchEnable1 = false;
        }
    }

    public void SC2()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(24); IsTouchEnable1 = false;
        }
    }

    public void SC3()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(25); IsTouchEnable1 = false;
        }
    }

    public void SC4()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(26); IsTouchEnable1 = false;
        }
    }

    public void SC5()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(27); IsTouchEnable1 = false;
        }
    }

    public void SC6()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(28); IsTouchEnable1 = false;
        }
    }

    public void SC7()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(29); IsTouchEnable1 = false;
        }
    }

    public void SC8()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(30); IsTouchEnable1 = false;
        }
    }

    public void SC9()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(31); IsTouchEnable1 = false;
        }
    }

    public void SC10()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(32); IsTouchEnable1 = false;
        }
    }

    /// <summary>
    /// SF1 to SF20 load build indices 33 to 52, index 32 + n for SFn, so SF15 loads 47.
    /// </summary>
    public void SF1()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(33); IsTouchEnable1 = false;
        }
    }

    public void SF2()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(34); IsTouchEnable1 = false;
        }
    }

    public void SF3()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(35); IsTouchEnable1 = false;
        }
    }

    public void SF4()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(36); IsTouchEnable1 = false;
        }
    }

    public void SF5()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(37); IsTouchEnable1 = false;
        }
    }

    public void SF6()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(38); IsTouchEnable1 = false;
        }
    }

    public void SF7()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(39); IsTouchEnable1 = false;
        }
    }

    public void SF8()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(40); IsTouchEnable1 = false;
        }
    }

    public void SF9()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(41); IsTouchEnable1 = false;
        }
    }

    public void SF10()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(42); IsTouchEnable1 = false;
        }
    }

    public void SF11()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(43); IsTouchEnable1 = false;
        }
    }

    public void SF12()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(44); IsTouchEnable1 = false;
        }
    }

    public void SF13()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(45); IsTouchEnable1 = false;
        }
    }

    public void SF14()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(46); IsTouchEnable1 = false;
        }
    }

    public void SF15()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(47); IsTouchEnable1 = false;
        }
    }

    public void SF16()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(48); IsTouchEnable1 = false;
        }
    }

    public void SF17()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(49); IsTouchEnable1 = false;
        }
    }

    public void SF18()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(50); IsTouchEnable1 = false;
        }
    }

    public void SF19()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(51); IsTouchEnable1 = false;
        }
    }

    public void SF20()
    {
        if (IsTouchEnable1)
        {
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(52); IsTouchEnable1 = false;
        }
    }




    /// <summary>
    /// Recomputes and stores the four league totals, each the sum of ten consecutive per-level
    /// keys: League1Total from keys 1 to 10, League2Total from 11 to 20, League3Total from 21 to 30
    /// and League4Total from 31 to 40. Missing keys add 0, so levels 1 and 2 at 4000 and 6500 with
    /// the rest unset give League1Total 10500. It runs in every Start, whether or not any labels
    /// are shown.
    /// </summary>
    void AddLeagueCash()
    {

        PlayerPrefs.SetInt("League1Total", PlayerPrefs.GetInt("1") + PlayerPrefs.GetInt("2") + PlayerPrefs.GetInt("3") + PlayerPrefs.GetInt("4") + PlayerPrefs.GetInt("5") + PlayerPrefs.GetInt("6") + PlayerPrefs.GetInt("7") + PlayerPrefs.GetInt("8") + PlayerPrefs.GetInt("9") + PlayerPrefs.GetInt("10"));
        PlayerPrefs.SetInt("League2Total", PlayerPrefs.GetInt("11") + PlayerPrefs.GetInt("12") + PlayerPrefs.GetInt("13") + PlayerPrefs.GetInt("14") + PlayerPrefs.GetInt("15") + PlayerPrefs.GetInt("16") + PlayerPrefs.GetInt("17") + PlayerPrefs.GetInt("18") + PlayerPrefs.GetInt("19") + PlayerPrefs.GetInt("20"));
        PlayerPrefs.SetInt("League3Total", PlayerPrefs.GetInt("21") + PlayerPrefs.GetInt("22") + PlayerPrefs.GetInt("23") + PlayerPrefs.GetInt("24") + PlayerPrefs.GetInt("25") + PlayerPrefs.GetInt("26") + PlayerPrefs.GetInt("27") + PlayerPrefs.GetInt("28") + PlayerPrefs.GetInt("29") + PlayerPrefs.GetInt("30"));
        PlayerPrefs.SetInt("League4Total", PlayerPrefs.GetInt("31") + PlayerPrefs.GetInt("32") + PlayerPrefs.GetInt("33") + PlayerPrefs.GetInt("34") + PlayerPrefs.GetInt("35") + PlayerPrefs.GetInt("36") + PlayerPrefs.GetInt("37") + PlayerPrefs.GetInt("38") + PlayerPrefs.GetInt("39") + PlayerPrefs.GetInt("40"));

    }

    void OnGUI()
    {
        // Sets the button font size on the shared GUI skin to a tenth of the screen width, 108 on
        // a screen 1080 pixels wide. This happens on every GUI pass, even when nothing is drawn.
        GUI.skin.button.fontSize = Screen.width / 10;
        if (ao != null)
        {
            // The button is drawn at 0,0 with the screen's full width and height, so its Loading
            // text covers the rest of the UI while the load runs.
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");

        }
    }
}
