/*
 * After every scene load, blends to mySnapshot over 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.Audio;

public class ChangeAudioSnapshot : MonoBehaviour {

    public AudioMixerSnapshot mySnapshot;

    void OnLevelWasLoaded (int level) {
        mySnapshot.TransitionTo(0.1f);
    }
}
