/*
 * Moves the main camera between rider views on the character select screen. Start places the
 * camera at a fixed pose and makes it the first target. Each frame, Update eases the camera toward
 * the current target pose. Each rider button saves char_no and sets a new target, and
 * Onclick_select returns the camera to the start pose.
 */
using UnityEngine;

public class charecter_change : MonoBehaviour {
	 float p_x;
	 float r_y;
	float p_x1;
	float r_y1;
	 bool first_click;
	public GameObject char_1;
	
	
	public GameObject char_2;
	public GameObject char_3;
	
	 Quaternion target;
	 Vector3 targetPos; 
	void Start ()
	{
		first_click=false;
		p_x = 6.00f;
		r_y = -75.00f;
		
		Camera.main.transform.position = new Vector3(p_x, 2.5f,-1.19f);
		Camera.main.transform.rotation = Quaternion.Euler(10.00f,r_y,0);
		target = Camera.main.transform.rotation;
		targetPos = new Vector3(p_x, 2.5f,-1.19f);
		
		// An unset key reads 0, so a first run starts with rider 1.
		if(PlayerPrefs.GetInt("char_no")==0)
		{
			PlayerPrefs.SetInt ("char_no", 1);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns at most 50 degrees and moves at most 10 units per second. The camera reaches the
		// target without overshoot, and a new click redirects it mid-move.
		Camera.main.transform.rotation = Quaternion.RotateTowards(Camera.main.transform.rotation, target,Time.deltaTime*50f);
		
		Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, targetPos,Time.deltaTime*10f);
		
	}
	public void Onclick_1()
	{
		
		PlayerPrefs.SetInt ("char_no", 1);
		target = Quaternion.Euler(10.00f,-139.00f,0);
		targetPos= new Vector3(0.25f, 2.5f,-3);
		
	}
	public void Onclick_2()
	{ 
		PlayerPrefs.SetInt ("char_no", 2);
		targetPos = new Vector3(2.5f, 2.50f,1.5f);
		target = Quaternion.Euler(10.00f,105.00f,0);
		
	}
	public void Onclick_3()
	{
		PlayerPrefs.SetInt ("char_no", 3);
		target = Quaternion.Euler(10.00f,130.00f,0);
		targetPos= new Vector3(0.25f, 2.5f,-3);
		
	}
	/// <summary>
	/// Restores the pose stored in p_x and r_y at Start without changing char_no.
	/// </summary>
	public void Onclick_select()
	{
		targetPos = new Vector3(p_x, 2.5f,-1.19f);
		target = Quaternion.Euler(10.00f,r_y,0);
	}
}
