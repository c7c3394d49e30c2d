// The content of the scenes that the example opens, built in code as the engine would load it:
// each object is filled in while inactive, then activated, so that Awake sees its fields.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes {

	public static GameObject Make (string name, Action<GameObject> fill, Transform parent = null) {
		GameObject go = new GameObject (name);
		go.SetActive (false);
		go.transform.parent = parent;
		fill (go);
		go.SetActive (true);
		return go;
	}

	/// <summary>The menu scene: the GameController object with its LoadOnClick.</summary>
	public static GameObject Menu () {
		return Make ("GameController", go => {
			go.AddComponent<GameController> ().openedLevel = 1;
			go.AddComponent<LoadOnClick> ();
		});
	}

	/// <summary>A speaker's animator, sound source and voice, with one clip named for each intonation.</summary>
	public static SpeechController Voice (GameObject go, AudioMixer mixer) {
		go.AddComponent<Animator> ();
		go.AddComponent<AudioSource> ();
		SpeechController voice = go.AddComponent<SpeechController> ();
		voice.mySnapshot = new AudioMixerSnapshot (mixer, go.name);
		voice.greetings = new[] { new AudioClip { name = go.name + " greeting" } };
		voice.questions = new[] { new AudioClip { name = go.name + " question" } };
		voice.statements = new[] { new AudioClip { name = go.name + " statement" } };
		return voice;
	}

	/// <summary>The player, as each level holds it.</summary>
	public static GameObject Player (AudioMixer mixer) {
		return Make ("Player", go => {
			go.tag = "Player";
			go.layer = 8;
			Voice (go, mixer);
			go.AddComponent<SpriteRenderer> ();
			go.AddComponent<Rigidbody2D> ();
			go.AddComponent<CircleCollider2D> ();
			PlayerController controller = go.AddComponent<PlayerController> ();
			controller.groundCheck = Make ("groundCheck", child => { }, go.transform).transform;
			controller.jumpClips = new[] { new AudioClip () };
			PlayerHealth health = go.AddComponent<PlayerHealth> ();
			health.invincibilityButton = Make ("InvincibilityButton", b => { b.AddComponent<Image> (); b.AddComponent<Button> (); }).GetComponent<Button> ();
			health.hearts = new Image[0];
			health.ouchClips = new[] { new AudioClip () };
			go.AddComponent<Swipe> ();
		});
	}

	/// <summary>A level's dialogue: the player, one partner, the bubbles and the end canvas.</summary>
	public static ComicsManager Level (int level) {
		AudioMixer mixer = new AudioMixer ();
		Player (mixer);
		GameObject partner = Make ("Partner", go => Voice (go, mixer));
		return Make ("ComicsManager", go => {
			ComicsManager comics = go.AddComponent<ComicsManager> ();
			comics.level = level;
			comics.partners = new[] { partner };
			comics.leftBubble = Make ("LeftBubble", b => comics.leftText = b.AddComponent<Text> ());
			comics.rightBubble = Make ("RightBubble", b => { b.AddComponent<RectTransform> (); comics.rightText = b.AddComponent<Text> (); });
			comics.leftBubble.SetActive (false);
			comics.rightBubble.SetActive (false);
			comics.levelEndCanvas = Make ("LevelEndCanvas", c => Make ("Score", s => s.AddComponent<Text> (), c.transform));
			comics.levelEndCanvas.SetActive (false);
		}).GetComponent<ComicsManager> ();
	}
}
