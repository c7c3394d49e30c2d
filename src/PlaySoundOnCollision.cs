/*
 * On every collision, picks a random clip and plays it as a one-shot while this sprite is visible,
 * so overlapping hits can layer.
 */
using UnityEngine;
using UnityEngine.Audio;
using System;

public class PlaySoundOnCollision : MonoBehaviour {

	public AudioClip[] sounds;
	private AudioSource myAudioSource;
	private SpriteRenderer myRenderer;

	void Awake () {
		myAudioSource = GetComponent<AudioSource> ();
		myRenderer = GetComponent<SpriteRenderer> ();
	}

	void OnCollisionEnter2D (Collision2D col) {

		int index = UnityEngine.Random.Range (0, sounds.Length);

		if (myRenderer.isVisible) {
			myAudioSource.PlayOneShot (sounds [index]);
		}
	}
}
