/*
 * Turns the assigned VerticalMovement on while this object is visible to a camera and off while it
 * is not.
 */
using UnityEngine;

public class MovementController : MonoBehaviour {

	public VerticalMovement vMovement;

	void OnBecameVisible() {
		if (vMovement && (!vMovement.enabled)) {
			vMovement.enabled = true;
		}
	}

	void OnBecameInvisible() {
		if (vMovement && (vMovement.enabled)) {
			vMovement.enabled = false;
		}
	}
}
