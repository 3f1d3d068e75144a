/*
 * Moves a traffic car along z each unpaused frame, relative to the player's speed, with oncoming
 * cars moving the other way. A forward ray on layer 8 eases the car toward just below a slower car
 * ahead and shows both indicators unless a lane change owns them. Wheels spin after the car leaves
 * the Activator trigger, and a blasted car flies toward the camera and is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class ScreenBoundary
{
	public float xMin;
	public float xMax;
}
public class VehicleConroller : MonoBehaviour 
{
	[Range(0.00f, 10.0f)]
	public float vehicle_speed;
	private int layer = 8; 
	public ScreenBoundary screenBoundary;
	public bool isThisDestroyPlayer;
	public bool isBlastNow;
	public bool isIndicating;

	private GameObject frontRayContainer;
	private Ray frontRay;
	RaycastHit hit;

	BoxCollider boxCollider;
	private int layerMask;

	public GameObject leftIndicator;
	public GameObject rightIndicator;

	private bool rotateWheelsNow;
	private Transform[] wheels;
	private Vector3 destructionTargetPoint;
	private Quaternion destructionRotation;

	public bool isRotated;

	void Awake()
	{
		// An exact 180-degree local yaw marks an oncoming car; setting this in Awake lets other
		// components read it in Start.
		if(transform.localRotation == Quaternion.Euler(0, 180.0f, 0))
		{
			isRotated = true; 
		}
		else
		{
			isRotated = false; 	
		}
	}

	void Start()
	{
		leftIndicator = transform.FindChild("LeftIndicator").gameObject;
		rightIndicator = transform.FindChild("RightIndicator").gameObject;
		// Only bit 8 is set, value 256, so the front ray ignores every other layer.
		layerMask = 1 << layer;
		vehicle_speed = UnityEngine.Random.Range (0.18f, 0.27f); 
		boxCollider = GetComponent<BoxCollider>();
		frontRayContainer = new GameObject(); 
		frontRayContainer.transform.parent = transform; 
		// forward.z is -1 for an oncoming car, so the marker sits at the car's front either way,
		// length/1.7 from the center.
		frontRayContainer.transform.position = new Vector3(transform.position.x, transform.position.y + boxCollider.center.y/2, transform.position.z + transform.forward.z * boxCollider.bounds.size.z/1.7f );
		frontRay = new Ray(frontRayContainer.transform.position, transform.forward);
		hit = new RaycastHit (); 
		leftIndicator.SetActive(false);
		rightIndicator.SetActive(false);

		// Room for up to 12 children tagged Wheel.
		wheels = new Transform[12];
		int i = 0; 
		foreach(Transform wheel in transform)
		{
			if(wheel.transform.tag == "Wheel")
			{
				wheels[i] = wheel.transform;
				i++; 
			}
		}
		rotateWheelsNow = false; 

		destructionTargetPoint = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y + 2.0f, Camera.main.transform.position.z - 0.5f);
		destructionRotation = Quaternion.Euler(-90 , transform.eulerAngles.y, transform.eulerAngles.z + 30); 
	}

	void Update()
	{
		if(!GameController.isPaused && GameController.isStartNow && !GameController.isLevelFailed)
		{
			if(!isThisDestroyPlayer && !isRotated)
			{
				// Per frame, not scaled by time: speed 0.24 against player speed 0.30 moves z by
				// -0.02 each frame.
				transform.position += new Vector3(0, 0, (vehicle_speed - PlayerController.player_speed)/3.0f);
			}
			else if(isThisDestroyPlayer)
			{
				transform.position -= new Vector3(0, 0, PlayerController.collided_vehicle_speed);
			}
			if(isRotated)
			{
				transform.position -= new Vector3(0, 0, vehicle_speed/4.0f + PlayerController.player_speed/20.0f);
			}
			if (Physics.Raycast (frontRay, out hit, boxCollider.bounds.size.z * 2.5f, layerMask)) 
			{
				if(hit.transform.tag == "Vehicle")
				{
					if(vehicle_speed > hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed)
					{
						// Lerps toward 0.1 below the leader's speed; this change is what starts a
						// lane change in AutoContollTraffic.
						vehicle_speed = Mathf.Lerp(vehicle_speed, hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed - 0.1f, Time.deltaTime * 10.0f ); 
						if(!isIndicating && !leftIndicator.activeInHierarchy)
						{
							leftIndicator.SetActive(true);
							rightIndicator.SetActive(true);
						}
					}
					else if(leftIndicator.activeInHierarchy && !isIndicating)
					{
						leftIndicator.SetActive(false);
						rightIndicator.SetActive(false);
					} 
				}
			}	
			ControlRayPos();
			if(rotateWheelsNow)
			{
				rotateWheels(); 
			}
			if(isBlastNow)
			{
				transform.position = Vector3.MoveTowards(transform.position, destructionTargetPoint, Time.deltaTime * 3.0f); 	
				transform.rotation = Quaternion.RotateTowards(transform.rotation, destructionRotation, Time.deltaTime * 3000.0f); 	
				// Destroyed once it passes z 0.01.
				if(transform.position.z < 0.01f)
				{
					Destroy(this.gameObject); 
				}
			}
		}
	}

	void ControlRayPos()
	{
		frontRay.origin = frontRayContainer.transform.position; 
	}

	void rotateWheels()
	{
		if(rotateWheelsNow)
		{
			foreach(Transform wheel in wheels)
			{
				if(wheel!= null)
				{
					// Speed 0.2 turns each wheel 20 degrees per frame; null slots are skipped.
					wheel.Rotate((vehicle_speed * 100.0f) , 0, 0);
				}
			}
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if(other.transform.name == "Activator")
		{
			// Leaving the Activator below z 3 starts the wheels, above 3 stops them, and exactly 3
			// changes nothing.
			if(transform.position.z < 3.0f)
			{
				rotateWheelsNow = true;
			}
		}
		if(other.transform.name == "Activator")
		{
			if(transform.position.z > 3.0f)
			{
				rotateWheelsNow = false; 	
			}
		}

	}
}
