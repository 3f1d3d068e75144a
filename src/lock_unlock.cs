/*
 * Each frame it hides or shows a lock image depending on whether the saved "TotalCash" reaches
 * levelPrice, and a click while unlocked loads a scene picked by this object's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class lock_unlock : MonoBehaviour
{
    public int levelPrice;

	public GameObject lockImage;
	
    // Use this for initialization
    void Start ()
    {
	    
    }
    
    // Update is called once per frame
    void Update ()
    {
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved cash only a levelPrice
		// of 0 or less unlocks.
		if  (PlayerPrefs.GetInt("TotalCash") >= levelPrice)                  
		{
            lockImage.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("TotalCash") < levelPrice)
		{
			lockImage.SetActive(true);
		}



    }

    public void On_click()
    {
        // The lock image's visibility is the only unlock check here.
        if(lockImage.activeInHierarchy == false)
        {

            // Names are matched exactly, so any other name loads nothing.
            if (transform.name == "Carrer")
            {
                SceneManager.LoadScene(6);
            }
            if (transform.name == "Regional_champ")
            {
                SceneManager.LoadScene(7);
            }
            if (transform.name == "Super_Cross")
            {
                SceneManager.LoadScene(8);
            }
            if (transform.name == "Super_Final")
            {
                SceneManager.LoadScene(9);
            }
        }
    }
}
