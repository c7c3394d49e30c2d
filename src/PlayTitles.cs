/*
 * Runs the end titles: swaps the music to myClip and returns the mixer to its "Normal" snapshot.
 * It then shows sixteen localized lines, keys EndText0 to EndText15, for three seconds each.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayTitles : MonoBehaviour {

	public Text myText;
	public GameObject music;
	public AudioClip myClip;
	private string[] myTexts;
	private int titlesNumber = 16;
	public Font firstFont;
	public Font secondFont;
	private AudioSource myAudioSource;

	void Awake () {
		myAudioSource = music.GetComponent<AudioSource> ();
	}

	void Start() {
		myTexts = new string[titlesNumber];
		for (int i = 0; i < titlesNumber; i++) {
			myTexts[i] = "EndText" + i;
		}
		if (myAudioSource.isPlaying) {
			myAudioSource.Stop ();
		}
		myAudioSource.clip = myClip;
		myAudioSource.outputAudioMixerGroup.audioMixer.FindSnapshot ("Normal").TransitionTo (.05f); //Restore the original AudioMixer
		myAudioSource.Play ();
		StartCoroutine ("ShowTitles");
	}

	IEnumerator ShowTitles() {
		int i = 0;

		while (i < myTexts.Length) {
			myText.text = GameController.gameController.languageManager.GetTextValue (myTexts[i]);
			// Indexes 6 to 14 use secondFont, while the first six and the last use firstFont.
			// Sixteen lines at three seconds take 48 seconds.
			if (i > 5 && i < titlesNumber - 1) {
				myText.font = secondFont;
			} else {
				myText.font = firstFont;
			}
			yield return new WaitForSeconds (3f);
			i++;
		}
	}
}
