/*
 * Keeps a single music object alive across scene loads, dropping any later copy. Each frame it
 * turns its AudioSource on or off from the stored music_on value and the active scene's build
 * index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class bg_music : MonoBehaviour {

	AudioSource audiosource;
	AudioClip bgMusicClip;
	AudioClip playBgMusicClip;

	private static bg_music instance = null;
	public static bg_music Instance{

		get{return instance;}
	}
	void Awake()
	{ 
		bgMusicClip = (AudioClip)Resources.Load("sound/menu_and_complete_fail", typeof(AudioClip));
		playBgMusicClip = (AudioClip)Resources.Load("sound/play_area", typeof(AudioClip));
		
		audiosource = GetComponent<AudioSource>();
		

		
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		} 
		else 
		{
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}
	 void Update()
	{
		if(PlayerPrefs.GetInt("music_on")==1)
		{
			
			if(!audiosource.enabled)
			{
				audiosource.enabled=true;
			}
			
		}
		// This runs after the enable step, so with music_on at 1 in a scene above index 10 the
		// source still ends the frame disabled.
		if(PlayerPrefs.GetInt("music_on")==2 || SceneManager.GetActiveScene().buildIndex>10)
		{
			
			if(audiosource.enabled)
			{
				
				audiosource.enabled=false;
			}
		}
		
	}
}
