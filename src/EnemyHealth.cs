using UnityEngine;

public class EnemyHealth : MonoBehaviour {

	/// <summary>
	/// Removes the enemy from the level.
	/// </summary>
	public void EnemyDeath () {
		Destroy (gameObject);
	}
}
