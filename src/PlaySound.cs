/*
 * PlayMySound restarts the source with clipToPlay, but plays only when the AudioSource is active
 * and enabled.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public AudioClip clipToPlay;
	private AudioSource myAudioSource;

	void Awake () {
		myAudioSource = GetComponent<AudioSource> ();
	}

	public void PlayMySound () {
		if (myAudioSource.isPlaying) {
			myAudioSource.Stop ();
		}
		myAudioSource.clip = clipToPlay;
		if (myAudioSource.isActiveAndEnabled) {
			myAudioSource.Play ();
		}
	}
}
