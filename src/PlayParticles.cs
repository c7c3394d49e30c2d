/*
 * Hides a particle object at start and reactivates it three seconds after the Player enters this
 * trigger. Because playOnAwake is set, the particles play on that activation.
 */
using UnityEngine;

public class PlayParticles : MonoBehaviour {

	public GameObject myParticlesSystem;

	void Start () {
		if (myParticlesSystem) {
			myParticlesSystem.GetComponent<ParticleSystem> ().playOnAwake = true;
			myParticlesSystem.SetActive (false);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.CompareTag ("Player")) {
			Invoke ("PlayMyParticles", 3f);
		}
	}

	void PlayMyParticles() {
		myParticlesSystem.SetActive (true);
	}
}
