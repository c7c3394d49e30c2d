using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

/// <summary>
/// Plays this object's sound while it is visible and fades the mixer to a quiet snapshot once it
/// leaves view.
/// </summary>
public class PlaySoundWhenVisible : MonoBehaviour {

	public AudioMixerSnapshot normalSnapshot;
	public AudioMixerSnapshot quietSnapshot;
	public SpriteRenderer anotherRenderer;
	public bool shouldTransition = true;
	private AudioSource myAudioSource;
	private SpriteRenderer myRenderer;

	void Start () {
		myAudioSource = GetComponent<AudioSource> ();
		myRenderer = GetComponent<SpriteRenderer> ();

		// OnBecameVisible is not raised for a sprite already visible at start, so the sound is
		// started here.
		if (myRenderer) {
			if (myRenderer.isVisible) {
				if (normalSnapshot) {
					normalSnapshot.TransitionTo (.1f);
				}
				myAudioSource.Play ();
			}
		}
	}

	void OnBecameVisible() {
		StopCoroutine ("CheckVisibility");
		myAudioSource.Play ();
		if (normalSnapshot) {
			normalSnapshot.TransitionTo(.5f); //Restore the initial AudioMixer while the creature is visible
		}
	}

	void OnBecameInvisible() {
		// While a twin renderer is still on screen, keep the sound and keep polling.
		if (gameObject.activeSelf && anotherRenderer && anotherRenderer.gameObject.activeSelf && anotherRenderer.isVisible) { //If another object with the same renderer is visible...
			StartCoroutine ("CheckVisibility");
		} else if (quietSnapshot && shouldTransition) { //However, if it's not and the object should transition...
			quietSnapshot.TransitionTo (.2f);
			// Stops the sound once the fade has had time to run.
			Invoke ("StopSound", .2f);
		} else {
			StopSound ();
		}
	}

	/// <summary>
	/// Polls every 0.1s until the other renderer is no longer visible.
	/// </summary>
	IEnumerator CheckVisibility() {
		while (anotherRenderer.isVisible) {
			yield return new WaitForSeconds (.1f);
		}

		if (quietSnapshot && shouldTransition) { //If no creature with this renderer is visible and it should transition...
			quietSnapshot.TransitionTo (.52f);
			Invoke ("StopSound", .52f);
		} else {
			StopSound ();
		}
	}

	void StopSound() {
		myAudioSource.Stop ();
	}
}
