/*
 * Drives a single lane change for a traffic car. When Start finds indexNo 2, it looks up the four
 * lane objects and builds eight child marker objects around the collider to cast rays from. The
 * first frame the VehicleConroller speed differs from its starting value, the car picks the paired
 * lane and an eight-degree yaw. It then blinks that side's indicator until its rays find no
 * Vehicle or Player, matches speed with cars ahead and behind on that side, and slides over in
 * ChangingLane. ChangingLane reparents the car under the lane it reaches and ends the process.
 */
using UnityEngine;

/// <summary>
/// A car with indexNo 2 picks the paired lane the first time it slows. It blinks toward that lane
/// and checks both sides with rays, then moves over once they are clear.
/// </summary>
public class AutoContollTraffic : MonoBehaviour
{
	/// <summary>
	/// Only a value of 2 at Start enables lane changes; Update sets it to -1 once the lane is
	/// chosen, so that choice runs only once.
	/// </summary>
	public int indexNo;
	/// <summary>
	/// Start overwrites this from VehicleConroller.isRotated, so the inspector value is replaced;
	/// CreateRay builds rays only when it is true.
	/// </summary>
	public bool isStraight;
	/// <summary>
	/// canChangeLane gates all of Update's work and goes false when a lane is reached;
	/// changeLaneNow latches true once the target side is clear.
	/// </summary>
	private bool canChangeLane, changeLaneNow, isTurnRight, isTurnLeft;
	/// <summary>
	/// Ray lengths set in Start: dist is twice the collider width, for the side rays, and
	/// dist_diagonal is twice its length, for the corner rays; a 2 by 4 collider gives 4 and 8.
	/// </summary>
	private float vehicle_speed, originalSpeed, dist, dist_diagonal;
	private VehicleConroller vehicleControllerScript;
	RaycastHit hit; 
	
	BoxCollider boxCollider;
	Vector3 dirLeftFront, dirRightFront, dirLeftBack, dirRightBack, dirLeft, dirRight;
	Ray rayLeft, rayLeft1, rayRight, rayRight1, rayFrontLeft, rayFrontRight, rayBackLeft, rayBackRight;
	/// <summary>
	/// Empty children placed by CreateRayContainer; because they are children they move with the
	/// car, and UpdateRayPosition reads their positions as ray origins.
	/// </summary>
	private GameObject leftRayContainer, rightRayContainer, frontLeftRayContainer, frontRightRayContainer, backLeftRayContainer, backRightRayContainer, leftRay1Container, rightRay1Container;
	private GameObject leftIndicator, rightIndicator;
	/// <summary>
	/// Frame counter that paces the indicator blink.
	/// </summary>
	private int waitCounter;

	/// <summary>
	/// Found by name in Start; ChangingLane compares against all four, so all four must exist when
	/// indexNo is 2.
	/// </summary>
	private GameObject lane1, lane2, lane3, lane4;
	/// <summary>
	/// Keeps the car's y and z from the moment of choice and takes the paired lane's x;
	/// ChangingLane uses only x.
	/// </summary>
	private Vector3 targetPos;
	private Quaternion targetRotation;
	private int moveDir;
	private float xPos;

	// Use this for initialization
	void Start () 
	{
		boxCollider = GetComponent<BoxCollider>();
		changeLaneNow = false; 
		canChangeLane = false; 
		vehicleControllerScript = this.GetComponent<VehicleConroller> ();
		vehicle_speed = vehicleControllerScript.vehicle_speed;
		originalSpeed = vehicle_speed; 
		// VehicleConroller sets isRotated in Awake, which Unity runs before any Start, so the
		// value is ready here.
		isStraight = !vehicleControllerScript.isRotated; 
		hit = new RaycastHit (); 

		if(indexNo == 2)
		{


			lane1 = GameObject.Find("Lane1");
			lane2 = GameObject.Find("Lane2");
			lane3 = GameObject.Find("Lane3");
			lane4 = GameObject.Find("Lane4");
			canChangeLane = true; 
			CreateRayContainer();
			// CreateRay reads the marker objects, so CreateRayContainer must run first.
			CreateRay(boxCollider);
		}

		dist = boxCollider.bounds.size.x * 2.0f;
		dist_diagonal = boxCollider.bounds.size.z * 2.0f;
		// Shared with VehicleConroller, which switches both on as hazard lights when braking
		// unless isIndicating is set.
		leftIndicator = vehicleControllerScript.leftIndicator;
		rightIndicator = vehicleControllerScript.rightIndicator;
	}
	// Update is called once per frame
	void Update () 
	{
		// Read every frame; VehicleConroller lowers it when braking behind a slower car, and that
		// exact inequality with originalSpeed is what triggers the lane choice below.
		vehicle_speed = vehicleControllerScript.vehicle_speed;
		if(canChangeLane && !GameController.isPaused && !GameController.isLevelFailed && !GameController.isLevelComplete)
		{
			UpdateRayPosition();
			
			if(vehicle_speed != originalSpeed && indexNo != -1)
			{
				indexNo = -1;
				// Lanes are paired 1 with 2 and 3 with 4; a parent with any other name sets no
				// direction, so no checks, blinking or movement follow.
				if(transform.parent.name == "Lane1")
				{
					isTurnRight = true;
					isTurnLeft = false;
					targetPos = new Vector3(lane2.transform.position.x, transform.position.y, transform.position.z); 
					targetRotation = Quaternion.Euler(0, 8.0f, 0);
				}
				if(transform.parent.name == "Lane2")
				{
					isTurnLeft = true;
					isTurnRight = false; 
					targetPos = new Vector3(lane1.transform.position.x, transform.position.y, transform.position.z); 
					targetRotation = Quaternion.Euler(0, -8.0f, 0);
				}
				if(transform.parent.name == "Lane3")
				{
					isTurnRight = true;
					isTurnLeft = false; 
					targetPos = new Vector3(lane4.transform.position.x, transform.position.y, transform.position.z); 
					targetRotation = Quaternion.Euler(0, 8.0f, 0);
				}
				if(transform.parent.name == "Lane4")
				{
					isTurnLeft = true;
					isTurnRight = false; 
					targetPos = new Vector3(lane3.transform.position.x, transform.position.y, transform.position.z); 
					targetRotation = Quaternion.Euler(0, -8.0f, 0);
				}
				// moveDir records -1 for left and 1 for right.
				if(isTurnLeft)
				{
					moveDir = -1; 
				}
				if(isTurnRight)
				{
					moveDir = 1; 
				}
				// Tells VehicleConroller to leave the indicators to this script instead of
				// switching both on.
				vehicleControllerScript.isIndicating = true; 
			}
			

			if(isTurnLeft)
			{
				// The rays are checked in order: front diagonal, front side, rear side, rear
				// diagonal. Any Vehicle or Player hit blocks the change. changeLaneNow becomes
				// true only when all are clear, and it never resets: the car then moves over.
				if (Physics.Raycast (rayFrontLeft, out hit, dist_diagonal) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayFrontLeft.origin, hit.point, Color.red); 
				}
				else if (Physics.Raycast (rayLeft, out hit, dist) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayLeft.origin, hit.point, Color.black); 
				}
				else if (Physics.Raycast (rayLeft1, out hit, dist) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayLeft1.origin, hit.point, Color.green); 
				}
				else if (Physics.Raycast (rayBackLeft, out hit, dist_diagonal) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayBackLeft.origin, hit.point, Color.white);
				}
				else 
				{
					if(!changeLaneNow)
					{
						changeLaneNow = true; 
					}
				}
				
				if(changeLaneNow)
				{
					// While moving over, the car takes the speed of a Vehicle ahead on the target
					// side and pushes its own speed onto a Vehicle behind there; Player hits are
					// ignored in this step.
					if(Physics.Raycast (rayFrontLeft, out hit, dist_diagonal) && hit.transform.tag == "Vehicle" )
					{
						vehicleControllerScript.vehicle_speed = hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed;
					}
					if(Physics.Raycast (rayBackLeft, out hit, dist_diagonal) && hit.transform.tag == "Vehicle")
					{
						hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed = vehicleControllerScript.vehicle_speed;
					}
				}
				
				// Counter 0 toggles and resets, then increments to 1; the next toggle comes when
				// it reaches 5, so the light changes every five frames whatever the frame time.
				if(waitCounter % 5 == 0)
				{
					leftIndicator.SetActive(!leftIndicator.activeInHierarchy); 
					waitCounter = 0;
				}
				waitCounter++; 
				
				// Forces the other side's light off, since VehicleConroller may have switched both
				// on as hazards.
				rightIndicator.SetActive(false);
			}
			else if(isTurnRight)
			{
				if (Physics.Raycast (rayFrontRight, out hit, dist_diagonal) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayFrontRight.origin, hit.point, Color.magenta);
				}
				else if (Physics.Raycast (rayRight, out hit, dist) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayRight.origin, hit.point, Color.gray);
				}
				else if (Physics.Raycast (rayRight1, out hit, dist) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayRight1.origin, hit.point, Color.yellow);
				}
				else if (Physics.Raycast (rayBackRight, out hit, dist_diagonal) && (hit.transform.tag == "Vehicle" || hit.transform.tag == "Player")) 
				{
					Debug.DrawLine (rayBackRight.origin, hit.point, Color.blue);
				}
				else 
				{
					if(!changeLaneNow)
					{
						changeLaneNow = true; 
					}
				}
				
				if(changeLaneNow)
				{
					if(Physics.Raycast (rayFrontRight, out hit, dist_diagonal) && hit.transform.tag == "Vehicle" )
					{
						vehicleControllerScript.vehicle_speed = hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed;
					}
					if(Physics.Raycast (rayBackRight, out hit, dist_diagonal) && hit.transform.tag == "Vehicle")
					{
						hit.transform.gameObject.GetComponent<VehicleConroller>().vehicle_speed = vehicleControllerScript.vehicle_speed;
					}
				}
				
				if(waitCounter % 5 == 0)
				{
					rightIndicator.SetActive(!rightIndicator.activeInHierarchy); 
					waitCounter = 0;
				}
				waitCounter++; 
				
				leftIndicator.SetActive(false);
			}
			// Runs after the checks, so once latched the car keeps moving every frame even if a
			// ray later hits something.
			if(changeLaneNow)
			{
				ChangingLane(targetPos);
			}
		}
	}
	
	/// <summary>
	/// Directions are fixed in world space here, and UpdateRayPosition moves only origins, so the
	/// rays do not turn with the yaw during the move. For an unrotated car, forward minus right
	/// normalized is (-0.707, 0, 0.707), 45 degrees out to the front left.
	/// </summary>
	void CreateRay(BoxCollider boxCollider)
	{
		if(isStraight)
		{
			dirLeftFront = (transform.forward - transform.right).normalized;
			dirLeftFront = (transform.TransformDirection(Vector3.forward) - transform.TransformDirection(Vector3.right)).normalized;
			rayFrontLeft = new Ray(frontLeftRayContainer.transform.position, dirLeftFront);
			
			dirLeftBack = (-transform.forward - transform.right).normalized;
			dirLeftBack = (-transform.TransformDirection(Vector3.forward) - transform.TransformDirection(Vector3.right)).normalized;
			rayBackLeft = new Ray(backLeftRayContainer.transform.position, dirLeftBack);
			
			dirLeft = transform.TransformDirection (Vector3.left);
			rayLeft = new Ray (leftRayContainer.transform.position, dirLeft);
			rayLeft1 = new Ray (leftRay1Container.transform.position, dirLeft);
			
			dirRightFront = (transform.forward + transform.right).normalized;
			dirRightFront = (transform.TransformDirection(Vector3.forward) + transform.TransformDirection(Vector3.right)).normalized;
			rayFrontRight = new Ray(frontRightRayContainer.transform.position, dirRightFront);
			
			dirRightBack = (-transform.forward + transform.right).normalized;
			dirRightBack = (-transform.TransformDirection(Vector3.forward) + transform.TransformDirection(Vector3.right)).normalized;
			rayBackRight = new Ray(backRightRayContainer.transform.position, dirRightBack);
			
			dirRight = transform.right;
			dirRight = transform.TransformDirection (Vector3.right);
			rayRight = new Ray (rightRayContainer.transform.position, dirRight);
			rayRight1 = new Ray (rightRay1Container.transform.position, dirRight);
		}
		
	}
	
	/// <summary>
	/// Uses world axes at the car position: corners sit at plus or minus half the collider width
	/// and half its length in z, and side markers at plus or minus a fifth of the length; height
	/// adds the collider's local center y. Width 2 and length 5 put the front-left marker at x - 1,
	/// z + 2.5 and the left markers at z + 1 and z - 1.
	/// </summary>
	void CreateRayContainer()
	{
		frontLeftRayContainer = new GameObject(); 
		frontLeftRayContainer.transform.parent = transform; 
		frontLeftRayContainer.transform.position = new Vector3(transform.position.x - boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z + boxCollider.bounds.size.z/2);
		frontRightRayContainer = new GameObject(); 
		frontRightRayContainer.transform.parent = transform; 
		frontRightRayContainer.transform.position = new Vector3(transform.position.x + boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z + boxCollider.bounds.size.z/2);
		
		backLeftRayContainer = new GameObject(); 
		backLeftRayContainer.transform.parent = transform; 
		backLeftRayContainer.transform.position = new Vector3(transform.position.x - boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z - boxCollider.bounds.size.z/2);
		backRightRayContainer = new GameObject(); 
		backRightRayContainer.transform.parent = transform; 
		backRightRayContainer.transform.position = new Vector3(transform.position.x + boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z - boxCollider.bounds.size.z/2);
		
		leftRayContainer = new GameObject();
		leftRayContainer.transform.parent = transform; 
		leftRayContainer.transform.position = new Vector3(transform.position.x - boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z + boxCollider.bounds.size.z/5);
		rightRayContainer = new GameObject();
		rightRayContainer.transform.parent = transform; 
		rightRayContainer.transform.position = new Vector3(transform.position.x + boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z + boxCollider.bounds.size.z/5);
		
		leftRay1Container = new GameObject();
		leftRay1Container.transform.parent = transform; 
		leftRay1Container.transform.position = new Vector3(transform.position.x - boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z - boxCollider.bounds.size.z/5);
		rightRay1Container = new GameObject();
		rightRay1Container.transform.parent = transform; 
		rightRay1Container.transform.position = new Vector3(transform.position.x + boxCollider.bounds.size.x/2, transform.position.y + boxCollider.center.y, transform.position.z - boxCollider.bounds.size.z/5);
	}
	
	/// <summary>
	/// Must run before the raycasts each frame, because Ray is a struct holding its own copy of the
	/// origin.
	/// </summary>
	void UpdateRayPosition()
	{
		rayLeft.origin = leftRayContainer.transform.position;
		rayLeft1.origin = leftRay1Container.transform.position;
		rayRight.origin = rightRayContainer.transform.position;
		rayRight1.origin = rightRay1Container.transform.position;
		rayFrontLeft.origin = frontLeftRayContainer.transform.position;
		rayBackLeft.origin = backLeftRayContainer.transform.position;
		rayFrontRight.origin = frontRightRayContainer.transform.position;
		rayBackRight.origin = backRightRayContainer.transform.position;
	}
	
	/// <summary>
	/// Moves x toward the target at one unit per second and turns toward the yaw at one degree per
	/// second, as both steps are Time.deltaTime. MoveTowards returns the target exactly once it is
	/// within one step, which lets the float equality checks below match.
	/// </summary>
	void ChangingLane(Vector3 targetPos)
	{
		xPos = Mathf.MoveTowards(transform.position.x, targetPos.x, Time.deltaTime);
		transform.position = new Vector3(xPos, transform.position.y, transform.position.z);
		transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime);
		// The first lane whose x equals the car's counts as reached: the car is reparented under
		// it, turned toward identity by Time.deltaTime times 100 degrees, and canChangeLane false
		// stops further Update work.
		if(transform.position.x == lane1.transform.position.x)
		{
			transform.parent = lane1.transform;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, Time.deltaTime*100.0f);
			canChangeLane = false;
		}
		if(transform.position.x == lane2.transform.position.x)
		{
			transform.parent = lane2.transform;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, Time.deltaTime*100.0f);
			canChangeLane = false;
		}
		if(transform.position.x == lane3.transform.position.x)
		{
			transform.parent = lane3.transform;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, Time.deltaTime*100.0f);
			canChangeLane = false;
		}
		if(transform.position.x == lane4.transform.position.x)
		{
			transform.parent = lane4.transform;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.identity, Time.deltaTime*100.0f);
			canChangeLane = false;
		}
		
	}
}
