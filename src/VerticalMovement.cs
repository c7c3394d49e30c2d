using UnityEngine;

/// <summary>
/// Moves the object up and down over pathLength above its start at speed.
/// </summary>
public class VerticalMovement : MonoBehaviour {

	public float speed = 2f;
	public float pathLength = 3f;

	private float originalPositionY;

	void Awake () {
		originalPositionY = transform.position.y;
	}

	void Update () {
		// Reverses only when moving past an end, as LurkingEnemy does.
		if ((transform.position.y <= originalPositionY && speed < 0) || (transform.position.y >= originalPositionY + pathLength && speed > 0)) {
			speed *= -1f;
		}
		transform.position = new Vector3 (transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
	}
}
