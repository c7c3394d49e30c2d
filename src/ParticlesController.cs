/*
 * Turns a particle system's emission on while this object's SpriteRenderer is visible and off
 * while it is not.
 */
using UnityEngine;

public class ParticlesController : MonoBehaviour {

	public bool shouldPause;
	public ParticleSystem myParticleSystem;
	private SpriteRenderer myRenderer;

	void Awake () {
		myRenderer = GetComponent<SpriteRenderer> ();
	}

	void Update () {

		if (!myRenderer) { //If renderer is null...
			return;
		}

		if (myRenderer.isVisible) {
			if (!myParticleSystem.emission.enabled) {
				// The emission module is a struct, so it is copied into a local before enabled is
				// set.
				ParticleSystem.EmissionModule emission = myParticleSystem.emission;
				emission.enabled = true;
			}
		} else if (myParticleSystem.emission.enabled) {
			ParticleSystem.EmissionModule emission = myParticleSystem.emission;
			emission.enabled = false;
		}
	}
}
