/*
 * Deactivates this object destroyTime seconds after every enable and cancels the pending call on
 * disable.
 */
using UnityEngine;

public class PlatformDestroy : MonoBehaviour {

	public float destroyTime;

	void OnEnable() {
		Invoke ("Desactivate", destroyTime);
	}

	void Desactivate () {
		gameObject.SetActive (false);
	}

	void OnDisable() {
		CancelInvoke ();
	}
}
