/*
 * Trigger zone that, once the player enters, turns off CameraFollow on the main camera and eases
 * the camera toward endPoint each physics step, keeping its z.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {
	public Vector2 endPoint;

	private Camera myCamera;
	private bool move;
	private float xSmooth = 1f;
	private float ySmooth = 1f;

	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag("Player")) {
			myCamera = Camera.main;
			myCamera.GetComponent<CameraFollow>().enabled = false;
			move = true;
		}
	}

	void FixedUpdate () {
		if (!move) {
			return;
		}
		// With a 0.02 s step, each call covers 2% of the remaining gap, so the camera slows as it
		// nears endPoint.
		float curCameraX = Mathf.Lerp(myCamera.transform.position.x, endPoint.x, xSmooth * Time.deltaTime);
		float curCameraY = Mathf.Lerp(myCamera.transform.position.y, endPoint.y, ySmooth * Time.deltaTime);
		myCamera.transform.position = new Vector3(curCameraX, curCameraY, myCamera.transform.position.z);
	}
}
