/*
 * When build index 3 loads, swaps in level03Music and plays it; other loads change nothing.
 */
using UnityEngine;

public class ChangeMusic : MonoBehaviour {

    public AudioClip level03Music;

    private AudioSource source;

    void Awake()
    {
        source = GetComponent<AudioSource>();
    }

    void OnLevelWasLoaded (int level) {
        if (level == 3) {
            source.clip = level03Music;
            source.Play();
        }	
	}
}
