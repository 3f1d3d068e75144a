using UnityEngine;

public class lock_unlock_SC : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Unlocks once TotalCash reaches 25000, checked every frame.
        if (PlayerPrefs.GetInt("TotalCash") >= 25000)
        {


            gameObject.GetComponent<BoxCollider>().enabled = true;
            gameObject.GetComponent<UISprite>().enabled = false;
        }
    }
}
