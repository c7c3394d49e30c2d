using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The voice of one speaker in the dialogues: its mixer snapshot and a random clip for each
/// intonation.
/// </summary>
public class SpeechController : MonoBehaviour {

	public AudioMixerSnapshot mySnapshot;
	public AudioClip[] greetings;
	public AudioClip[] questions;
	public AudioClip[] statements;

	public AudioClip greeting () {
		return RandomClip (greetings);
	}

	public AudioClip question () {
		return RandomClip (questions);
	}

	public AudioClip statement () {
		return RandomClip (statements);
	}

	AudioClip RandomClip (AudioClip[] clips) {
		return clips [Random.Range (0, clips.Length)];
	}
}
