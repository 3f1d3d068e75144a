/*
 * Reopens the shared endless_one_way gate on Start, then on click loads build index 4 once and
 * closes the gate.
 */
using UnityEngine;

public class le_1_to_leagues : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {
        endless_one_way.IsTouchEnable1 = true;

    }

    public void On_click()
    {
        if (endless_one_way.IsTouchEnable1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(4);
            endless_one_way.IsTouchEnable1 = false;
        }
    }


}
