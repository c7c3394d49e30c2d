using UnityEngine;

/// <summary>
/// A pooled platform moving along x at speed; MovePlatform spawns it transformAlteration above its
/// spawn point.
/// </summary>
public class MovingPlatform : MonoBehaviour {

	public float speed = 2f;
	public float transformAlteration;

	void Update () {
		transform.position = new Vector3 (transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
	}
}
