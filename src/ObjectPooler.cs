/*
 * Hands out reusable GameObjects, returning the first listed one that still exists and is inactive
 * in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler : MonoBehaviour {

	public int pooledAmount = 3;
	public bool willGrow = true;
	public ObjectPooler current;
	public GameObject pooledObject;
	public List<GameObject> pooledObjects;
	public List <GameObject> originalPooledObjects;

	void Awake () {
		current = this;
	}

	public GameObject GetPooledObject() {
		if (pooledObjects.Count > 0) {
			for (int i = 0; i < pooledObjects.Count; i++) {
				if (pooledObjects [i] && (!pooledObjects [i].activeInHierarchy)) {
					return pooledObjects [i];
				}
			}
		}
		// With none free and growth allowed, copy a random originalPooledObjects entry, or
		// pooledObject when that list is empty, then add the copy to the pool and return it;
		// otherwise return null.
		if (willGrow) {
			GameObject obj;
			if (originalPooledObjects.Count > 0) {
				obj = Instantiate (originalPooledObjects [Random.Range (0, originalPooledObjects.Count)]) as GameObject;
			} else {
				obj = Instantiate (pooledObject) as GameObject;
			}
			pooledObjects.Add (obj);
			return obj;
		}
		return null;
	}
}
