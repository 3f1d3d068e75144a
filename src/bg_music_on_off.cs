/*
 * Drives two settings toggles from PlayerPrefs. Sound value 2 shows the "on" sprite and 1 the
 * "off" sprite on soundCheck. Music_on value 1 shows music_check and 2 shows music_check_off.
 * Start fills in defaults for unset keys and syncs the sprites, and each click handler flips its
 * stored value and the sprites together.
 */
using UnityEngine;

public class bg_music_on_off : MonoBehaviour
{
    public GameObject music_check;
    public GameObject music_check_off;
    public GameObject soundCheck;
    // Use this for initialization
    void Start()
    {

        // GetInt returns 0 for a missing key, so a first run, or any value other than 1 or 2, is
        // reset to 2 before the display step.
        if ((PlayerPrefs.GetInt("sound") != 1) && (PlayerPrefs.GetInt("sound") != 2))
        {
            PlayerPrefs.SetInt("sound", 2);
            soundCheck.GetComponent<UISprite>().spriteName = "on";
        }
        if (PlayerPrefs.GetInt("sound") == 2)
        {


            soundCheck.GetComponent<UISprite>().spriteName = "on";
        }
        else if (PlayerPrefs.GetInt("sound") == 1)
        {


            soundCheck.GetComponent<UISprite>().spriteName = "off";
        }

        // An unset or invalid music_on becomes 1, and the block that follows also hides
        // music_check_off's sprite.
        if ((PlayerPrefs.GetInt("music_on") != 1) && (PlayerPrefs.GetInt("music_on") != 2))
        {
            music_check.GetComponent<UISprite>().enabled = true;
            PlayerPrefs.SetInt("music_on", 1);
        }
        if (PlayerPrefs.GetInt("music_on") == 1)
        {
            music_check.GetComponent<UISprite>().enabled = true;
            music_check_off.GetComponent<UISprite>().enabled = false;
        }
        if (PlayerPrefs.GetInt("music_on") == 2)
        {
            music_check.GetComponent<UISprite>().enabled = false;
            music_check_off.GetComponent<UISprite>().enabled = true;
        }
    }

    public void music_press()
    {

        // A value other than 1 or 2 leaves the toggle unchanged; Start normalizes the key before
        // any click can arrive.
        if (PlayerPrefs.GetInt("music_on") == 1)
        {
            music_check.GetComponent<UISprite>().enabled = false;
            music_check_off.GetComponent<UISprite>().enabled = true;
            PlayerPrefs.SetInt("music_on", 2);
        }
        else if (PlayerPrefs.GetInt("music_on") == 2)
        {
            music_check.GetComponent<UISprite>().enabled = true;
            music_check_off.GetComponent<UISprite>().enabled = false;
            PlayerPrefs.SetInt("music_on", 1);
        }
    }

    public void OnSoundClick()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            print("11111111 onnnnn");
            PlayerPrefs.SetInt("sound", 2);

            soundCheck.GetComponent<UISprite>().spriteName = "on";
        }
        else if (PlayerPrefs.GetInt("sound") == 2)
        {
            print("222222222 offf");
            PlayerPrefs.SetInt("sound", 1);

            soundCheck.GetComponent<UISprite>().spriteName = "off";
        }
    }
}
