using UnityEngine;


/// <summary>
/// Button loading scene 4 asynchronously behind an IMGUI loading overlay.
/// </summary>
public class leagues_on_click : MonoBehaviour
{
    public Font myFont;

    public Color myColor;

    AsyncOperation ao;


    // Use this for initialization
    void Start()
    {

        // Font loaded from Resources by name; if it is absent, myFont is null.
        myFont = (Font)Resources.Load("FasterOne-Regular", typeof(Font));
    }
    public void On_click()
    {

        // Only the first tap starts the load; later taps while it runs do nothing.
        if (ao == null)
            ao = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(4);
        PlayerPrefs.SetInt("way", 1);

    }
    void OnGUI()
    {
        GUI.color = myColor;
        // Skin settings are applied once and skipped on later frames while the font is still set.
        if (GUI.skin.font != myFont)
        {
            GUI.skin.font = myFont;
            GUI.skin.button.font = myFont;
            GUI.skin.button.fontSize = Screen.width / 15;
        }

        if (ao != null)
        {
            GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");

        }
    }
}
