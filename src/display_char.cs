/*
 * Each frame, shows the rider model that matches char_no: 1 is rickey, 2 is reed and 3 is rockgen.
 * Each matching branch turns the other two models off.
 */
using UnityEngine;

public class display_char : MonoBehaviour
{
public GameObject rickey_char;	
	public GameObject rockgen_char;
	public GameObject reed_char;

	void Start ()
	{
	
	}
	
	
	void Update ()
	{
		// Any other value, including 0, turns rickey on but leaves the other two models as they
		// were.
		if(PlayerPrefs.GetInt("char_no")!=1&&PlayerPrefs.GetInt("char_no")!=2&&PlayerPrefs.GetInt("char_no")!=3)
		{
			rickey_char.SetActive(true);
		}				
		if(PlayerPrefs.GetInt("char_no")==1)
		{
			rickey_char.SetActive(true);
			rockgen_char.SetActive(false);
			reed_char.SetActive(false);
		}
		if(PlayerPrefs.GetInt("char_no")==2)
		{
			reed_char.SetActive(true);
			rockgen_char.SetActive(false);
			rickey_char.SetActive(false);
		}
		if(PlayerPrefs.GetInt("char_no")==3)
		{
			rockgen_char.SetActive(true);
			reed_char.SetActive(false);
			rickey_char.SetActive(false);
		}
		
	}
}
