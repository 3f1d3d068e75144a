/*
 * Drives the main camera through an intro, a follow mode and a view toggle. At start it jumps to a
 * preset intro pose. Once GameController.isStartNow is set, it glides back to its scene position
 * while looking at the player, then turns to its scene rotation and sets isCameraSet. After that
 * it follows the player along z at a fixed offset. CameraButtonClick switches between this view
 * and a closer one, moving the player and the on-screen controls to match.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject player;
	
	private GameObject brake;
	private GameObject accelerator;
	
	/// <summary>
	/// Camera z minus player z. For example, camera z 0 and player z 1.1 give -1.1, so following
	/// keeps the camera 1.1 behind.
	/// </summary>
	private float offset;
	private float playerSize_Z;
	
	private Quaternion targetRotation;
	private Quaternion originalRotation;
	private Quaternion rotationBeforeGameStart;
	private Quaternion tunnelViewRotation;
	
	private Vector3 targetPos;
	private Vector3 originalPos;
	private Vector3 posBeforeGameStarts;
	private Vector3 tunnelViewPos;
	
	public static bool isCameraSet;
	public static bool isCameraClicked;
	public static bool isTunnelStarts;
	public static bool isInTunnel;

	void Start () {
		isCameraClicked = false;
		player = GameObject.FindGameObjectWithTag("Player");
		// The offset and the original pose are read from the scene placement before the camera is
		// moved to the intro pose.
		offset = transform.position.z - player.transform.position.z;
		targetPos = transform.position;
		originalPos = transform.position;
		targetRotation = transform.rotation;
		originalRotation = transform.rotation;
		posBeforeGameStarts = new Vector3 (-.5f, 0.2f, 0.9426f);
		rotationBeforeGameStart = Quaternion.Euler (23.59f, 80, 0);
		transform.position = posBeforeGameStarts;
		transform.rotation = rotationBeforeGameStart;
		isCameraSet = false;

		brake = GameObject.Find ("Brake");
		accelerator = GameObject.Find ("Accelerator");
		isTunnelStarts = false;
		tunnelViewPos = new Vector3 (0, 0.5f, 0.18f);
		tunnelViewRotation = Quaternion.Euler (16, 0, 0);
		isInTunnel = false;
		// Both components must be on this object, because GetComponent returns null otherwise and
		// the call then throws.
		GetComponent<GUIText> ().enabled = false;
		GetComponent<HUDFPS> ().enabled = false;

	}

	void Update () {
		if (GameController.isPaused == false && GameController.isStartNow == true) {
			// With camera z 5 and offset -1, the threshold is 3. A player at z 3 or less is put
			// back at z 6 and the destroy flag is cleared.
			if (PlayerController.isDestroyPlayer == true){
				if(player.transform.position.z <= transform.position.z + offset*2){
					player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z - offset);
					PlayerController.isDestroyPlayer = false;
				}
			}
			// Only z follows the player, while x and y keep the camera's current values.
			if (!PlayerController.isDestroyPlayer && isCameraSet && !GameController.isLevelComplete) {
				Vector3 pos = new Vector3(transform.position.x, transform.position.y, player.transform.position.z + offset);
				transform.position = pos;
			}
			if (transform.position != targetPos) {
				
			}
		}
		if (GameController.isPaused == false) {
			// The camera moves at one third of a unit per second. MoveTowards stops exactly on the
			// target, so the distance reaches 0 and the rotation step can begin.
			if (GameController.isStartNow == true && (Vector3.Distance (transform.position, originalPos) > 0) && !isCameraSet) {
				transform.position = Vector3.MoveTowards (transform.position, originalPos, Time.deltaTime / 3);
				transform.LookAt (player.transform.position);
						
			} else if (GameController.isStartNow == true && transform.rotation != originalRotation && !isCameraSet) {
				// The camera turns at 12 degrees per second, and RotateTowards lands exactly on
				// the target, so the equality check can become true.
				transform.rotation = Quaternion.RotateTowards (transform.rotation, originalRotation, Time.deltaTime * 12);
				if (transform.rotation == originalRotation) {
					isCameraSet = true;
				}
			}
		}

	}

	public void CameraButtonClick(){
		if (GameController.isPaused == false && GameController.isStartNow == true && isCameraSet == true) {
			isCameraClicked = true;
			// A target equal to the original position means the normal view is active, so this
			// branch switches to the close view.
			if (targetPos == originalPos) {
				targetPos = new Vector3 (0, 0.44f, 0.059f);
				targetRotation = Quaternion.Euler (31.3f, 0.0f, 0.0f);
				Camera.main.fieldOfView = 60;
				Camera.main.nearClipPlane = 0.2f;
				player.transform.localPosition = new Vector3 (player.transform.position.x,player.transform.position.y, 0.6f);
				offset = transform.position.z - player.transform.position.z;
			}
			else {
				targetPos = originalPos;
				targetRotation = originalRotation;
				Camera.main.fieldOfView = 48;
				Camera.main.nearClipPlane = 0.2f;
				player.transform.localPosition = new Vector3 (player.transform.position.x, player.transform.position.y, 1.1014f);
				offset = transform.position.z - player.transform.position.z;
			}
			// The new pose is applied at once, with no easing.
			transform.position = targetPos;
			transform.rotation = targetRotation;

			// The controls are placed from the camera's viewport, so they must be repositioned
			// after the camera moves. These are the same points used in AdjustBrakePostion.Start.
			Vector3 viewPointWorldBrake = new Vector3 (0.12f, 0.12f, 0.31f);
			Vector3 v3PosBrake = Camera.main.ViewportToWorldPoint (viewPointWorldBrake);
			brake.transform.position = v3PosBrake;
			Vector3 viewPointWorldAccelerator = new Vector3 (0.88f, 0.12f, 0.31f);
			Vector3 v3PosAccelerator = Camera.main.ViewportToWorldPoint (viewPointWorldAccelerator);
			accelerator.transform.position = v3PosAccelerator;
		}
	}

}
