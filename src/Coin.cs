using UnityEngine;
using UnityEngine.UI;
public class Coin : MonoBehaviour {
	public int coins;
	public  int countdown;
	public UILabel counttext;
	// Use this for initialization
	void Start () {
		coins = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// coins only counts frames; the label shows the saved coins.
		coins++;
		counttext.text = "coins =" + PlayerPrefs.GetInt ("coin").ToString ();
	}
}
