/*
 * Flies a coin toward the object named TotalCoinsLabel at nine units per second and destroys the
 * coin within 0.1 of it. The coin is destroyed at once if that object was not found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MoveCoin2 : MonoBehaviour 
{
    GameObject coinSprite;

	void Start () 
    {
        coinSprite = GameObject.Find("TotalCoinsLabel");
    }

	void Update () 
    {
        if(coinSprite != null)
        {
		    transform.position = Vector3.MoveTowards(transform.position, coinSprite.transform.position, Time.deltaTime * 9f);

            if(Vector3.Distance(transform.position, coinSprite.transform.position) < 0.1f)
            {
                Destroy(gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
