/*
 * Jitters the camera's local rotation for a short burst after Start, then holds it at the angle it
 * had at Start.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

	public Camera cam;
	float shake = 1f;

	float shakeAmount = 0.4f;
	float decreaseFactor = 3f ;
	Vector3 current_angle;
	public static bool isEndShaking;
	// Use this for initialization
	void Start () {
		current_angle = cam.transform.localEulerAngles;
	}
	
	// Update is called once per frame
	void Update () {

		if (shake > 0 || shake>0 && !isEndShaking) {
			
			cam.transform.localEulerAngles = new Vector3 (
				current_angle.x+Random.insideUnitSphere.x* shakeAmount,
				Random.insideUnitSphere.y * shakeAmount,
				Random.insideUnitSphere.z * shakeAmount);
			// shake starts at 1 and falls by 3 per second, so the jitter lasts about a third of a
			// second; x keeps its rest angle plus jitter while y and z jitter around zero.
			shake -= Time.deltaTime * decreaseFactor;
		} else if (shake < 0f) {
			cam.transform.localEulerAngles = current_angle;
		} else if(shake != 1f) {
			shake = 1f;
			cam.transform.localEulerAngles = current_angle;
			if(!isEndShaking){
				isEndShaking = true;
			}
		}
	}
}
