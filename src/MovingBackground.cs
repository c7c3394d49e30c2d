/*
 * Scrolls a background along x or y by an offset that loops from zero up to xSize, so the image
 * repeats. Each frame it first returns early when its position is more than 3 × xSize from a
 * reference point that ScreenToWorldPoint gives at depth distance. On the low side, the screen
 * width or height is also subtracted from that point.
 */
using UnityEngine;

public class MovingBackground : MonoBehaviour {

	public float speed;
	private Camera cam;
	private Vector3 startPosition;
	public bool horizontal = true; //Should it move horizontally or vertically?
	private float biggerXSize;
	public float xSize;
	public float distance = 28f;

	void Start () {

		startPosition = transform.position;
		cam = Camera.main;
		biggerXSize = 3 * xSize;
	}
	
	void Update () {


		Vector3 cameraDifference;

		if (horizontal) {
			cameraDifference = cam.ScreenToWorldPoint (new Vector3 (transform.position.x + Screen.width, 0, distance));
		} else {
			cameraDifference = cam.ScreenToWorldPoint (new Vector3 (0, transform.position.y + Screen.height, distance));
		}
		if (horizontal && (transform.position.x - biggerXSize > cameraDifference.x || transform.position.x + biggerXSize < cameraDifference.x - Screen.width)
			|| !horizontal && (transform.position.y - biggerXSize > cameraDifference.y || transform.position.y + biggerXSize < cameraDifference.y - Screen.height)) {//If the background is outside the camera view...

			return; //Don't do anything
		}

		// Repeat wraps the travelled distance into [0, xSize). With speed 2 and xSize 10, at
		// Time.time 7 the distance 14 wraps to an offset of 4.
		float increaser = Mathf.Repeat (Time.time * speed, xSize);
		if (horizontal) {
			transform.position = new Vector3 (startPosition.x + increaser, transform.position.y, transform.position.z);
		} else {
			transform.position = new Vector3 (transform.position.x, startPosition.y + increaser, transform.position.z);
		}
	}
}
