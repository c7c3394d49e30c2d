/*
 * Plays looping-scene music from this object's AudioSource at GameController.musicVolume,
 * reapplied at start and after every scene load.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

    private AudioSource myAudioSource;

    void Awake()
    {
        myAudioSource = GetComponent<AudioSource>();
        // Keeps the global listener volume from scaling this music.
        myAudioSource.ignoreListenerVolume = true;
        myAudioSource.Play();
    }

    void Start () {
        ChangeMusicVolume();
    }

    void OnLevelWasLoaded (int level) {
        ChangeMusicVolume();
    }

    public void ChangeMusicVolume()
    {
        myAudioSource.volume = GameController.gameController.musicVolume;
    }

}
