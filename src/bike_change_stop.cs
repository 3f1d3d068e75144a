/*
 * Home and continue buttons for the garage. While back_open is true they load scene 0 or scene 3.
 * While it is false they show the lock image and play its scale tween forward, and OnTweenFinish
 * plays it back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bike_change_stop : MonoBehaviour {

	public GameObject lockBlinkImage;
	void Start ()
    {
		lockBlinkImage.SetActive(false);
    }

    public void On_bikechange_Home()
    {
        if (back_from_garage_to_main.back_open)
        {
        SceneManager.LoadScene(0);
        }
		else if(!back_from_garage_to_main.back_open)
		{
			lockBlinkImage.SetActive(true);
			lockBlinkImage.GetComponent<TweenScale>().PlayForward();
		}
    }
    public void On_bikechange_continue()
    {
        if(back_from_garage_to_main.back_open)
        {
        // back_to_main reads comeback 2 and returns to scene 1.
        PlayerPrefs.SetInt("comeback", 2);
        SceneManager.LoadScene(3);
        }
		else if(!back_from_garage_to_main.back_open)
		{
			lockBlinkImage.SetActive(true);
			lockBlinkImage.GetComponent<TweenScale>().PlayForward();
		}
    }
	 public void OnTweenFinish()
	{
		lockBlinkImage.GetComponent<TweenScale>().PlayReverse();
	}
}
