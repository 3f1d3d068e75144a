using UnityEngine;

public class spin_rotation : MonoBehaviour {

	public static bool press_spin,won_prize,replay_mode; // only free spin or replay spin
	public static bool isTouchEnable;
	public static float speed; // getting number of speeding at the first time
	public GameObject wonPrizeText;
	public UILabel counttext;
	public UILabel counttext1;
	// Use this for initialization
	void Start () {
		// Spin buttons stay locked until the first stop.
		isTouchEnable = false; // this menu cannot be touch default
		replay_mode = false; // the replay mode can not pick up the coin
		press_spin = false; // the auto speed was finish so it off the push_spin
		won_prize = false; // you can get the prize only the spin was finish
		speed = Random.Range(200, 400); // it will pick up the number from 200 to 400 every require it. 
	}
	
	// Update is called once per frame
	void Update () {
		counttext.text = needle_collision.list_name [0].ToString () + "$";

		// Cleared at once so coins are added only once per stop.
		if (won_prize) { //only first time to write your prize text including .
			won_prize = false;
			counttext1.text = "You Won ";
			counttext.text = needle_collision.list_name [0].ToString () + "$";

			// R1 and R2 pay a ticket instead; any other name must parse as an int.
			if (needle_collision.list_name [0].ToString () != "R1" && needle_collision.list_name [0].ToString() != "R2") {
				PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + int.Parse (needle_collision.list_name [0])); // you will get the prize for what's you want.
			}
		}

		// Free spin at constant speed until spin_stop sets press_spin.
		if (!press_spin && speed > 10) {// before we auto spin this object will spin auto 200 to 400 its speed are random.
			this.transform.Rotate (0, 0, -(speed * Time.deltaTime));
		}
		
		if (press_spin)// yes we won so we will spin this object until 5 of its speed only.
		{
			// Slows one unit per frame, so 300 takes about five seconds at 60 fps.
			speed--; //this object will spin slowly 
			this.transform.Rotate (0, 0, -(speed * Time.deltaTime));
			// won_prize is handled on the next frame's Update, after the wheel rests.
			if (speed <= 5) { // when the object speed is 5 it was finish
				press_spin = false; // cannot press the boar button
				won_prize = true; // we will get the prize which's point by needle
				isTouchEnable = true; // nooow you can try to press the Spin button;

				if (needle_collision.list_name [0].ToString () == "R1" || needle_collision.list_name [0].ToString () == "R2") {
					PlayerPrefs.SetInt ("spinwheel", PlayerPrefs.GetInt ("spinwheel") + 1); // you will get the ticket 1;
					replay_mode = true; // when you get the ticket then you can play again
				}
			}
		}

				
	}
}
