using UnityEngine;

/// <summary>
/// Patrols along x at speed, turning round when its frontCheck child meets an Obstacle.
/// </summary>
public class HorizontalMovement : MonoBehaviour {

	public float speed = 2f;
	public LayerMask whatIsObstacle;

	private Rigidbody2D myRigidbody;
	private Transform frontCheck;

	void Awake () {
		myRigidbody = GetComponent<Rigidbody2D> ();
		frontCheck = transform.Find ("frontCheck");
	}

	void FixedUpdate () {
		if (frontCheck) {
			Collider2D[] colliders = Physics2D.OverlapCircleAll (frontCheck.position, 0.1f, whatIsObstacle);
			foreach (Collider2D collider in colliders) {
				if (collider.CompareTag ("Obstacle")) {
					// Reverses as LurkingEnemy does; the flip mirrors frontCheck to the new front.
					speed *= -1f;
					Flip ();
					break;
				}
			}
		}
		myRigidbody.velocity = new Vector2 (speed, 0f);
	}

	void Flip () {
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
