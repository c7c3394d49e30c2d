/*
 * Binds a slider to GameController's musicVolume. Enabling the slider shows the saved value, and
 * setMusicVolume stores a new value and has the BackgroundMusic-tagged AudioController apply it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSliderController : MonoBehaviour {

	private Slider mySlider;
	private GameObject backgroundMusic;

	void Awake () {
		mySlider = GetComponent<Slider> ();
		backgroundMusic = GameObject.FindGameObjectWithTag ("BackgroundMusic");
	}
	
	public void setMusicVolume(float myMusicVolume) {
		GameController.gameController.musicVolume = myMusicVolume;
		backgroundMusic.GetComponent<AudioController> ().ChangeMusicVolume ();
	}

	void OnEnable() {
		mySlider.value = GameController.gameController.musicVolume;
	}
}
