/*
 * Runs the gift box reward popup. Each tap shakes the box briefly; the first two taps swap its
 * sprite and the third makes it burst in particles. With the box hidden, coins are spawned one at
 * a time and added to the saved coin total until a random 50 to 99 is reached. Then the popup
 * tweens back and blocks touch. OnTweenFinished hides the player and lanes and, after the reverse
 * tween, closes the popup.
 */
using UnityEngine;

public class GiftBoxController : MonoBehaviour {
	
	public GameObject box;
	public GameObject blast;
	public GameObject totalCoinsLabel;
	public GameObject coins;

	bool isShakeBox;
	Vector3 current_angle;
	bool isEndShaking;
	bool isPlayReverse;
	int count_tap;
	int countCoins;
	int maxCoins;
	float t;

	public GameObject player;
	public GameObject lanes;

	public static AudioSource audiosource;
	AudioClip boxTapClip;
	AudioClip boxBlastClip;

	/// <summary>
	/// shake is the shake time left and drops by 3 per second, so a refill of 2.0 lasts about
	/// two-thirds of a second. shakeAmount grows by 2.5 degrees with each counted tap.
	/// </summary>
	float shake=2.0f;
	float shakeAmount=3.4f;
	float decreaseFactor=3.0f;

	void Awake()
	{
		// The first tween waits 1.5 seconds. OnTweenFinished makes later tweens nearly immediate.
		GetComponent<TweenPosition>().delay=1.5f;
	}

	void Start () {
		boxTapClip=(AudioClip)Resources.Load("sound/Box Tap",typeof(AudioClip));
		boxBlastClip=(AudioClip)Resources.Load("sound/Box blast ",typeof(AudioClip));

		gameObject.AddComponent<AudioSource>();
		audiosource=GetComponent<AudioSource>();
		audiosource.volume=0.3f;
		audiosource.loop=false;
		audiosource.playOnAwake=false;

		t=0;
		isShakeBox=false;
		current_angle=box.transform.localEulerAngles;
		blast.GetComponent<ParticleSystem>().Stop();
		totalCoinsLabel.GetComponent<UILabel>().text=PlayerPrefs.GetInt("coin")+ "";
		// The integer Range excludes 100, so the reward is 50 to 99 coins.
		maxCoins= Random.Range(50,100);
		isPlayReverse=false;

		player=GameObject.FindGameObjectWithTag("Player");
		// The Lanes object is looked up by name four seconds later.
		Invoke("GetLanes",4);
	}
	
	void Update () {
		if(isShakeBox)
		{
			if((shake > 0f && count_tap < 3) || (shake>0f && !isEndShaking)){
				// x jitters around the stored angle, while y and z jitter around zero.
				box.transform.localEulerAngles= new Vector3 (current_angle.x+Random.insideUnitSphere.x * shakeAmount,Random.insideUnitSphere.y * shakeAmount, Random.insideUnitSphere.z * shakeAmount);  
				shake -= Time.deltaTime * decreaseFactor;
			}
			else if (shake < 0f && isShakeBox) {
				box.transform.localEulerAngles=current_angle;
				isShakeBox=false;
				if(count_tap >=3){
					box.SetActive(false);
					blast.GetComponent<ParticleSystem>().Play();
					// The sound plays only when the sound preference equals 2.
					if(PlayerPrefs.GetInt("sound")==2)
					{
						audiosource.clip=boxBlastClip;
						audiosource.Play();
					}
				}
				if(count_tap==1){
					box.GetComponent<UISprite>().spriteName="box2";
					box.GetComponent<UIButton>().normalSprite="box2";
					if(PlayerPrefs.GetInt("sound")==2)
					{
						audiosource.clip=boxTapClip;
						audiosource.Play();
					}
				}
				if(count_tap==2){
					box.GetComponent<UISprite>().spriteName="box3";
					box.GetComponent<UIButton>().normalSprite="box3";
					if(PlayerPrefs.GetInt("sound")==2)
					{
						audiosource.clip=boxTapClip;
						audiosource.Play();
					}
				}
			}
		}
		
		if(!box.activeInHierarchy)
		{
			// Reaching maxCoins starts the reverse tween and disables touch. This repeats every
			// frame while the count stays at the maximum.
			if(countCoins==maxCoins)
			{
				GetComponent<TweenPosition>().PlayReverse();
				isPlayReverse=true;
				GameController.isTouchEnable=false;
			}

			t+=Time.deltaTime;
			// t resets after each coin, so at most one coin spawns per frame. Each coin is written
			// to PlayerPrefs straight away.
			if(t>0.01f && countCoins < maxCoins)
			{
				t=0;
				countCoins+=1;
				Instantiate(coins,box.transform.position,Quaternion.identity);
				PlayerPrefs.SetInt("coin",PlayerPrefs.GetInt("coin")+1);
				totalCoinsLabel.GetComponent<UILabel>().text=PlayerPrefs.GetInt("coin")+ "";
			}
		}
	}

	public void OnGiftBoxClick()
	{
		// Taps are ignored during a shake or while touch is disabled. After the third tap, shake
		// is no longer refilled.
		if(!isShakeBox && GameController.isTouchEnable)
		{
			count_tap+=1;
			if(count_tap < 4)
			{
				shake=2.0f;
				shakeAmount+=2.5f;
			}
			isShakeBox=true;
		}
	}

	/// <summary>
	/// Called when a position tween ends. It hides the player, its character and the Lanes object,
	/// turns touch back on and cuts later delays to almost nothing. After the reverse tween it also
	/// clears PlayerController.isGotGiftBox and hides this popup.
	/// </summary>
	public void OnTweenFinished()
	{
		if(player.activeInHierarchy)
		{
			player.SetActive(false);
			player.GetComponent<PlayerController>().character.SetActive(false);
		}
		if(GameObject.Find("Lanes")!=null && GameObject.Find("Lanes").activeInHierarchy)
		{
			GameObject.Find("Lanes").SetActive(false);
		}
		GameController.isTouchEnable=true;
		GetComponent<TweenPosition>().delay=0.001f;
		if(isPlayReverse)
		{
			PlayerController.isGotGiftBox=false;
			gameObject.SetActive(false);
		}
	}

	void GetLanes()
	{
		lanes=GameObject.Find("Lanes");
	}
}
