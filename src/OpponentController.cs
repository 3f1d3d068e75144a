/*
 * Drives a rival rider along z relative to the player and mirrors its progress on a UI fill bar
 * and a marker. Start records the rival's distance to FinishPoint, picks a random top speed and
 * collects the wheel children. Once GameController.t passes 2, Update moves the rival by the gap
 * between its speed and the player's. After the FinishPoint trigger, the rival coasts to a stop,
 * is parented to the finish point and is made kinematic. If the level fails first, unfinished
 * rivals keep racing forward on their own speed.
 */
using UnityEngine;

public class OpponentController : MonoBehaviour {

	public GameObject finishPoint;
	public GameObject bikeBar;
	public GameObject bikeShow;
	public float max_speed;
	public bool isOnFinishPoint;

	ScreenBoundary boundary;
	float current_speed;
	float finishPointDistance;
	UISprite barSprite;
	Vector3 bikeShowStartPoint;
	Vector3 bikeShowEndPoint;
    Transform[] wheels;

	void Start () 
    {
        finishPoint = GameObject.Find("FinishPoint");
        // The rival is kept within x of -0.46 to 0.46.
        boundary = new ScreenBoundary();
        boundary.xMax = 0.46f;
        boundary.xMin = -0.46f;
        // Each rival gets its own top speed, between 0.5 and 0.59.
        max_speed = Random.Range(0.5f, 0.59f);
        current_speed = 0f;
        isOnFinishPoint = false;
        barSprite = bikeBar.GetComponent<UISprite>();
        finishPointDistance = Vector3.Distance(transform.position, finishPoint.transform.position);
        bikeShowStartPoint = bikeShow.transform.position;
        bikeShowEndPoint = bikeShowStartPoint;
        // The marker travels to its mirror image across x = 0. A start at x -1.5 ends at 1.5.
        bikeShowEndPoint.x = -bikeShowEndPoint.x;
        // Sized for two: only direct children tagged Wheel are stored, and a third such child
        // would run past the array.
        wheels = new Transform[2];
        int i = 0;

        foreach(Transform child in transform)
        {
            if(child.transform.tag == "Wheel")
            {
                wheels[i] = child.transform;
                i++;
            }
        }
	}

	void Update () 
    {
		if(!isOnFinishPoint && !GameController.isLevelFailed && !GameController.isLevelComplete)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, boundary.xMin, boundary.xMax), transform.position.y, transform.position.z);
            // The bar fills from 0 at the start distance to 1 at the finish. Example: starting 100
            // away and now 25 away gives 0.75.
            barSprite.fillAmount = Mathf.InverseLerp(finishPointDistance, 0, Vector3.Distance(transform.position, finishPoint.transform.position));
            bikeShow.transform.position = Vector3.Lerp(bikeShowStartPoint, bikeShowEndPoint, barSprite.fillAmount);
        }

		 if(GameController.t > 2f && !isOnFinishPoint && !GameController.isLevelFailed && !GameController.isPaused)
         {
                 // The motion is relative to the player, so a rival at 0.55 beside a player at 0.6
                 // moves back 0.01 per frame.
                 transform.position += new Vector3(0f, 0f, (current_speed - PlayerController.player_speed) / 5f);
                 // Before the camera is set, the rival approaches top speed slowly (delta time
                 // divided by 3). Afterwards it approaches quickly (delta time times 6).
                 if(!CameraController.isCameraSet)
                 {
                     current_speed = Mathf.Lerp(current_speed, max_speed, Time.deltaTime / 3f);
                 }
                 else if(CameraController.isCameraSet)
                 {
                     current_speed = Mathf.Lerp(current_speed, max_speed, Time.deltaTime * 6f);
                 }
		 }
         else if(current_speed > 0.05 && isOnFinishPoint)
         {
                 // Past the finish trigger, the rival drifts forward on its own speed, ignoring
                 // the player's, while its speed eases toward zero.
                 transform.position += new Vector3(0f, 0f, current_speed / 5f);
                 current_speed = Mathf.Lerp(current_speed, 0f, Time.deltaTime * 3f);
		 }
         else if(current_speed < 0.05 && isOnFinishPoint && transform.parent != finishPoint.transform)
         {
                 // Below 0.05, it is attached to the finish point and taken out of physics. The
                 // parent check keeps this from repeating.
                 transform.parent = finishPoint.transform;
                 GetComponent<Rigidbody>().isKinematic = true;
         }

         if(GameController.isLevelFailed && !isOnFinishPoint)
         {
            // This ignores pause, so after a failure unfinished rivals speed up and move on.
            current_speed = Mathf.Lerp(current_speed, max_speed, Time.deltaTime * 4f);
            transform.position += new Vector3(0f, 0f, current_speed / 5f);
         }
	}

	void OnTriggerEnter(Collider other) 
	{
		if(other.transform.name == "FinishPoint")
		{
				isOnFinishPoint = true;
		}
	}

	/// <summary>
	/// Spins each stored wheel about x by 50 times the current speed in degrees, skipping empty
	/// slots.
	/// </summary>
	void rotateWheels()
	{
		foreach(Transform child in wheels)
		{
			if(child != null)
			{
				child.Rotate(current_speed*50, 0, 0);

			}
		}
	}
}
