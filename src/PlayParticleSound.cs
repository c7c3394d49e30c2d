/*
 * Plays a random sound as this particle system starts a cycle, while its own or a parent's
 * SpriteRenderer is visible.
 */
using UnityEngine;

public class PlayParticleSound : MonoBehaviour {

	public AudioClip[] sounds;
	private ParticleSystem myParticleSystem;
	private AudioSource myAudioSource;
	private SpriteRenderer myRenderer;

	void Awake () {
		myParticleSystem = GetComponent<ParticleSystem> ();
		myAudioSource = GetComponent<AudioSource> ();
		myRenderer = GetComponent<SpriteRenderer> ();
		if (!myRenderer) {
			myRenderer = GetComponentInParent<SpriteRenderer> ();
		}
	}

	void Update () {
		if (!myRenderer) {
			return;
		}

		if (myRenderer.isVisible) {
			AudioClip sound = sounds [Random.Range (0, sounds.Length)];

			// A particle time of at most 0.05 s marks a fresh cycle; a source that is already
			// playing keeps playing.
			if (myParticleSystem.time <= 0.05f) {
				myAudioSource.clip = sound;
				if (!myAudioSource.isPlaying) {
					myAudioSource.Play ();
				}
			}
		}
	}
}
