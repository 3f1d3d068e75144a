/*
 * Places the Brake and Accelerator screen controls at fixed viewport spots when they start. On the
 * object named Brake, it also plays brake and engine sounds through one AudioSource, based on the
 * pressed flags in PlayerController. Start loads the three clips from Resources and creates the
 * AudioSource before Update uses them. Sound plays only while the "sound" preference equals 2.
 */
using UnityEngine;

public class AdjustBrakePostion : MonoBehaviour {
	private Vector3 v3ViewPort;
	public static AudioSource audiosource;
	AudioClip brakeMusicClip;
	AudioClip acceleratorUpMusicClip;
	AudioClip acceleratorDownMusicClip;

	// Use this for initialization
	void Start () {
		brakeMusicClip = (AudioClip)Resources.Load ("sound/brake", typeof(AudioClip));
		acceleratorUpMusicClip = (AudioClip)Resources.Load ("sound/bike rise", typeof(AudioClip));
		acceleratorDownMusicClip = (AudioClip)Resources.Load ("sound/bike down", typeof(AudioClip));
		// The AudioSource is added and then fetched, so the static field points at a live
		// component before Update reads it.
		gameObject.AddComponent<AudioSource> ();
		audiosource = GetComponent<AudioSource>();
		audiosource.volume = 0.5f;
		audiosource.loop = true;
		audiosource.playOnAwake = false;

		// Viewport x 0.12 and 0.88 mirror each other near the bottom corners at y 0.12, and z 0.31
		// is the distance in front of the main camera.
		if (transform.name == "Brake") {
			Vector3 viewPointWorldBrake = new Vector3 (0.12f, 0.12f, 0.31f);
			Vector3 v3PosBrake = Camera.main.ViewportToWorldPoint (viewPointWorldBrake);
			transform.position = v3PosBrake;
		} if (transform.name == "Accelerator") {
			Vector3 viewPointWorldAccelerator = new Vector3 (0.88f, 0.12f, 0.31f);
			Vector3 v3PosAccelerator = Camera.main.ViewportToWorldPoint (viewPointWorldAccelerator);
			transform.position = v3PosAccelerator;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.name == "Brake") {
			if (PlayerPrefs.GetInt ("sound") == 2 && !audiosource.isPlaying) {
			}
			if (PlayerPrefs.GetInt("sound") == 2){
				// Brake takes priority over the accelerator. The check that the clip differs means
				// Play runs only once per change instead of restarting every frame.
				if(PlayerController.isBrakePressed && audiosource.clip != brakeMusicClip)
				{
					audiosource.clip = brakeMusicClip;
					audiosource.loop = false;
					audiosource.Play();
				}else if(PlayerController.isAcceleratorPressed == true && audiosource.clip != acceleratorUpMusicClip)
				{
					audiosource.clip = acceleratorUpMusicClip;
					audiosource.loop = true;
					audiosource.Play();
				}
				else if(PlayerController.isAcceleratorPressed == false && audiosource.clip != acceleratorDownMusicClip && audiosource.clip==acceleratorUpMusicClip)
				{
					audiosource.clip = acceleratorDownMusicClip;
					audiosource.loop = false;
					audiosource.Play();
				}else if(!PlayerController.isBrakePressed && audiosource.clip == brakeMusicClip && !audiosource.isPlaying)
				{
					// A finished brake sound is cleared, so the next brake press plays it again.
					audiosource.clip = null;
				}
				// Sound is paused once the level ends, whether it was won or failed.
				if(GameController.isLevelComplete == true || GameController.isLevelFailed == true) {
					audiosource.Pause();
				}
			}
		}
	}
}
