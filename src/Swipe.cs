using UnityEngine;

/// <summary>
/// The player's melt state and the collider radius it has when not melting.
/// </summary>
public class Swipe : MonoBehaviour {

	[HideInInspector]
	public bool melt;
	[HideInInspector]
	public float normalRadius;

	void Awake () {
		normalRadius = GetComponent<CircleCollider2D> ().radius;
	}
}
