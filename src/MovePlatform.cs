/*
 * Spawns platforms in an endless coroutine. Each pass takes a free object from the ObjectPooler on
 * this GameObject and places it at this spawner, raised by its MovingPlatform offset. It then
 * resets the rotation, activates the object and waits a random moveTimeOne to moveTimeTwo
 * interval.
 */
using UnityEngine;
using System.Collections;

public class MovePlatform : MonoBehaviour {

	public float moveTimeOne = 2f; 
	public float moveTimeTwo = 2f;

	private ObjectPooler myPooler;

	// Use this for initialization
	void Start () {
		myPooler = this.GetComponent<ObjectPooler> ();
		StartCoroutine ("Move");
	}
	
	IEnumerator Move() {

		while (true) {
			GameObject platform = myPooler.GetPooledObject ();

			// With no free object, try again on the next frame instead of waiting a full interval.
			if (platform == null) {
				yield return null;
				continue;
			}

			float transformAlteration = platform.GetComponent<MovingPlatform> ().transformAlteration;

			platform.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y + transformAlteration, this.transform.position.z);
			platform.transform.rotation = Quaternion.identity;
			platform.SetActive (true);
			yield return new WaitForSeconds (Random.Range(moveTimeOne, moveTimeTwo));
		}
	}


	public void StopPlatforms () {

		StopCoroutine ("Move");
	}
}
