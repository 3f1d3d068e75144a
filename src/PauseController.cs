/*
 * Opens a pause panel and delays the chosen action until the panel's tween calls OnTweenFinish.
 * OnPauseClick pauses, slides the panel in and blocks touches. Resume, Home and Exit each set one
 * flag and play the tween backwards. On finish, the flag decides the outcome: load scene 0,
 * unpause, or reload the current scene. A finish with no flag set, such as the end of the
 * slide-in, re-enables touches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseController : MonoBehaviour 
{
	public Font myFont;
	public Color myColor;

	GameObject pauseContainer;
	bool isResumePressed;
	bool isHomePressed;
    bool isExitPressed;
	AsyncOperation ao;

	void Start () 
    {
        isResumePressed = false;
        isHomePressed = false;
        isExitPressed = false;
        pauseContainer = GameObject.Find("PauseContainer");
        pauseContainer.SetActive(false);
	}

	void Update () 
    {
	
	}

	public void OnPauseClick()
	{
		// A single pause is allowed only during play and while touches are enabled.
		if(!GameController.isPaused && !GameController.isLevelFailed && !GameController.isLevelComplete && GameController.isTouchEnable)
		{
			GameController.isPaused = true;
			pauseContainer.SetActive(true);

			pauseContainer.GetComponent<TweenPosition>().PlayForward();
			GameController.isTouchEnable = false;
		}
	}

	public void OnResumeClick()
	{
		isResumePressed = true;
		pauseContainer.GetComponent<TweenPosition>().PlayReverse();
	}

	public void OnHomeClick()
	{
		isHomePressed = true;
		pauseContainer.GetComponent<TweenPosition>().PlayReverse();
	}

	public void OnExitClick()
	{
		isExitPressed = true;
		pauseContainer.GetComponent<TweenPosition>().PlayReverse();
	}

	public void OnTweenFinish()
	{
		// The flags are checked in the order Home, Resume, Exit, so only one action runs per
		// finish.
		if(isHomePressed)
        {
			pauseContainer.SetActive(false);
			ao = SceneManager.LoadSceneAsync(0);
		}

        else if(isResumePressed)
        {
			pauseContainer.SetActive(false);
			GameController.isPaused = false;
		}

        else if(isExitPressed)
        {
            pauseContainer.SetActive(false);
            ao = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        }

        else
        {
			GameController.isTouchEnable = true;	
		}

		// The flags are cleared after every finish, so the next tween starts with no pending
		// action.
		isResumePressed = false;
		isHomePressed = false;
        isExitPressed = false;
	}

	void OnGUI() 
	{
		GUI.color = myColor;
		// Fonts are applied only when they differ. Button text is sized to a tenth of the screen
		// width, so a screen 1080 wide gives 108.
		if(GUI.skin.font != myFont)
        {
			GUI.skin.font = myFont;
			GUI.skin.button.font = myFont;
			GUI.skin.button.fontSize = Screen.width / 10;
		}

		// ao stays set once a load starts, so a full-screen "Loading..." button covers the view
		// until the scene changes.
		if(ao != null)
        {
			GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "Loading...");

		}
	}
}
