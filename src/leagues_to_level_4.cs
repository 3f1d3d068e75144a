using UnityEngine;

/// <summary>
/// Button hook whose click currently does nothing.
/// </summary>
public class leagues_to_level_4 : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {


    }

    public void On_click()
    {


    }
}
