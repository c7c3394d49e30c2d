#pragma warning disable SYSLIB0011
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : GameTest {

	/// <summary>
	/// Build index of the active scene, used to check where a load or the Escape key led.
	/// </summary>
	static int Scene => SceneManager.GetActiveScene ().buildIndex;

	/// <summary>
	/// Values come in a fixed order, which the expected array in the Restart test has to follow;
	/// the two lists are joined with commas so their contents are compared rather than the list
	/// objects, and an empty list becomes "".
	/// </summary>
	static object[] Saved (GameController g) => new object[] { g.openedLevel, g.finalScore, string.Join (",", g.abilitiesList),
		string.Join (",", g.achievementsList), g.jumpVelocity, g.speed, g.invincibilityTime, g.invincibilityFillTime, g.freezeTime,
		g.freezeFillTime, g.gasAttackUses, g.musicVolume, g.FXVolume, g.jumpOnTheLeftSide, g.wasPurchased, g.wasRated,
		g.wasLikedOnFacebook, g.hintWasShown, g.invincibilityTimes, g.killedWithGasAttack, g.killedBySuperstrike, g.meltTimes };

	/// <summary>
	/// Builds an object named after the localization key with a Text and a LocalizeMe, and returns
	/// the Text whose content the labels test checks.
	/// </summary>
	static Text Label (string key) => Scenes.Make (key, go => { go.AddComponent<Text> (); go.AddComponent<LocalizeMe> (); }).GetComponent<Text> ();

	[Fact]
	public void SaveBringsBackEverySavedFieldOnTheNextStart () {
		GameController gc = StartGame ();
		// Every field in Saved gets a value here, so a field that Save skips or the next start
		// does not read back can show up as a difference.
		gc.openedLevel = 9; gc.finalScore = 250; gc.abilitiesList.Add ("DoubleJump"); gc.achievementsList.Add ("Love");
		gc.jumpVelocity = 18f; gc.speed = 4f; gc.invincibilityTime = 3f; gc.invincibilityFillTime = 15f; gc.freezeTime = 4f;
		gc.freezeFillTime = 12f; gc.gasAttackUses = 3; gc.musicVolume = .4f; gc.FXVolume = .6f; gc.jumpOnTheLeftSide = false;
		gc.wasPurchased = gc.wasRated = gc.wasLikedOnFacebook = gc.hintWasShown = true;
		gc.invincibilityTimes = 5; gc.killedWithGasAttack = 6; gc.killedBySuperstrike = 7; gc.meltTimes = 8;
		// Taken before Save, so the comparison is between the values set here and what a new
		// controller reads.
		object[] saved = Saved (gc);
		gc.Save ();

		// Reset drops the running game, so the controller returned by the second StartGame is
		// built anew and gets these values through the save file.
		EngineHost.Reset ();
		Assert.Equal (saved, Saved (StartGame ()));
	}

	[Fact]
	public void LoadRefusesASaveFileNamingAnotherType () {
		// A serialized List<int> sits where the save is read; the start has to throw
		// SerializationException instead of using it.
		using (FileStream file = File.Create (SavePath)) {
			new BinaryFormatter ().Serialize (file, new List<int> { 20 });
		}
		Assert.Throws<SerializationException> (() => StartGame ());
	}

	[Fact]
	public void RestartResetsProgressKeepsFlagsAndRewritesTheSave () {
		bool menu = false;
		// The flag records that scene 0, the menu, was built, which is how the scene load done by
		// Restart becomes visible.
		EngineHost.SetScene (0, () => menu = true);
		GameController gc = StartGame ();
		gc.openedLevel = 7; gc.finalScore = 300; gc.speed = 5f; gc.jumpVelocity = 20f; gc.invincibilityTimes = 2;
		gc.killedWithGasAttack = 3; gc.killedBySuperstrike = 4; gc.gasAttackUses = 3; gc.meltTimes = 5;
		gc.abilitiesList.Add ("DoubleJump"); gc.achievementsList.Add ("Love"); gc.wasPurchased = true; gc.musicVolume = .3f;
		// Saving first leaves a file holding the changed values, which Restart has to overwrite.
		gc.Save ();

		gc.Restart ();
		EngineHost.RunFrames (1);
		Assert.True (menu);
		// In Saved's order: openedLevel 1, finalScore 0, both lists empty, jumpVelocity 16.5,
		// speed 3, invincibility times 2 and 20, freeze times 3 and 20, gasAttackUses 1,
		// musicVolume kept at .3, FXVolume 1, jumpOnTheLeftSide true, wasPurchased kept true, the
		// other three flags false and every counter 0.
		object[] reset = { 1, 0, "", "", 16.5f, 3f, 2f, 20f, 3f, 20f, 1, .3f, 1f, true, true, false, false, false, 0, 0, 0, 0 };
		Assert.Equal (reset, Saved (gc));
		EngineHost.Reset ();
		// The same array from a fresh start shows that Restart also saved the reset values.
		Assert.Equal (reset, Saved (StartGame ()));
	}

	[Fact]
	public void EscapeGoesToSceneZeroAndQuitsThere () {
		bool menu = false;
		EngineHost.SetScene (0, () => menu = true);
		StartGame ();
		// Escape is first pressed in scene 4, away from the menu.
		SceneManager.LoadScene (4);
		EngineHost.RunFrames (1);

		EngineHost.PressKey (KeyCode.Escape);
		EngineHost.RunFrames (2);
		Assert.True (menu);
		Assert.Equal (0, Scene);
		// The first press only loads the menu; quitting happens on a press made while scene 0 is
		// active.
		Assert.False (Application.quitCalled);

		EngineHost.PressKey (KeyCode.Escape);
		EngineHost.RunFrames (1);
		Assert.True (Application.quitCalled);
	}

	[Fact]
	public void EveryLevelChosenInTheMenuShowsTheLoadingImageHiddenAfterTheLoadAndCountsAttempts () {
		// With openedLevel 3, levels 2 and 3 are open, so both loads below go through.
		GameController gc = StartGame (g => g.openedLevel = 3);
		LoadOnClick loader = gc.GetComponent<LoadOnClick> ();
		GameObject canvas = null;
		// The menu builder adds a LoadingCanvas whose CanvasController holds an inactive
		// LoadingImage child; it runs once now and again each time scene 0 loads.
		Action menu = () => canvas = Scenes.Make ("LoadingCanvas", go => {
			go.AddComponent<Canvas> ();
			GameObject loading = Scenes.Make ("LoadingImage", i => { }, go.transform);
			loading.SetActive (false);
			go.AddComponent<CanvasController> ().loadingImage = loading;
		});
		EngineHost.SetScene (0, menu);
		menu ();
		// The first canvas is kept and its image is given to the loader, so later menu loads can
		// be checked against this one instance.
		GameObject kept = canvas;
		GameObject image = loader.loadingImage = kept.GetComponent<CanvasController> ().loadingImage;
		// Paused time lets the test see LoadScene restore a timeScale of 1.
		Time.timeScale = 0f;

		loader.LoadScene (2);
		// Before the scene changes, LoadScene has shown the image, restored time, written the save
		// file and recorded level 2 as previousLevel with lastChanceWasShown at 0; the image is
		// hidden again once the load is done.
		Assert.True (image.activeInHierarchy);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (File.Exists (SavePath));
		Assert.Equal ((2, 0), (gc.previousLevel, gc.lastChanceWasShown));
		EngineHost.RunFrames (1);
		Assert.Equal (2, Scene);
		Assert.False (image.activeSelf);

		// Back in the menu, its new copy of the canvas gives way to the kept one.
		SceneManager.LoadScene (0);
		EngineHost.RunFrames (1);
		Assert.False (canvas);
		Assert.True (kept);
		loader.LoadScene (3);
		Assert.True (image.activeInHierarchy);
		// Choosing a different level (3 after 2) keeps lastChanceWasShown at 0, while choosing
		// level 3 again right away raises it to 1.
		Assert.Equal ((3, 0), (gc.previousLevel, gc.lastChanceWasShown));
		loader.LoadScene (3);
		Assert.Equal ((3, 1), (gc.previousLevel, gc.lastChanceWasShown));
		EngineHost.RunFrames (1);
		Assert.Equal (3, Scene);
		Assert.False (image.activeSelf);
	}

	[Fact]
	public void LockedLevelIsRefusedAndPaidLevelAsksToBuyUntilPurchased () {
		// With openedLevel 6, level 7 is refused outright and level 6 asks for a purchase until
		// wasPurchased is set.
		GameController gc = StartGame (g => g.openedLevel = 6);
		ModalPanel panel = Panel ();
		GameObject window = panel.modalPanelObject;
		// The ShowQuestionWindow on the same object as the loader supplies the buy question;
		// asking hides this object, so it is set active again before the retry.
		GameObject select = Scenes.Make ("LevelSelect", go => { go.AddComponent<LoadOnClick> (); go.AddComponent<ShowQuestionWindow> (); });
		LoadOnClick loader = select.GetComponent<LoadOnClick> ();

		loader.LoadScene (7);
		EngineHost.RunFrames (1);
		Assert.Equal (0, Scene);
		// A locked level neither loads nor opens the question window.
		Assert.False (window.activeSelf);

		loader.LoadScene (6);
		EngineHost.RunFrames (1);
		Assert.Equal (0, Scene);
		Assert.True (window.activeSelf);
		Assert.Equal ("Buy the full game to open this level?", panel.question.text);
		Assert.False (select.activeSelf);

		gc.wasPurchased = true;
		select.SetActive (true);
		loader.LoadScene (6);
		EngineHost.RunFrames (1);
		Assert.Equal (6, Scene);
	}

	[Fact]
	public void EachNextTextShowsTheLineInItsBubbleWithItsSpeakersVoice () {
		StartGame ();
		// Level 3's ComicsManager gets three voiced partners on the player's mixer, at indexes 0,
		// 1 and 2 of its partner list.
		ComicsManager comics = Scenes.Level (3);
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		AudioMixer mixer = player.GetComponent<SpeechController> ().mySnapshot.audioMixer;
		GameObject[] partners = new[] { "Apple", "WormA", "WormB" }.Select (name => Scenes.Make (name, go => Scenes.Voice (go, mixer))).ToArray ();
		comics.partners = partners;
		EngineHost.RunFrames (1);

		Dictionary<char, int> lines = new Dictionary<char, int> ();
		// Each step is speaker then clip kind: L is the player, a digit is the partner at that
		// index, g expects a greeting clip and s a statement clip, in the order level 3's lines
		// are expected to come.
		foreach (string step in "0g Ls 0s 1s 2s 1s 0s 2s 1s 2s Lg 0g 1g 2g".Split (' ')) {
			char who = step[0];
			bool left = who == 'L';
			GameObject speaker = left ? player : partners[who - '0'];
			Animator anim = speaker.GetComponent<Animator> ();
			// Speak is cleared first, so the check below shows that NextText set it for this
			// line's speaker.
			anim.SetBool ("Speak", false);
			comics.NextText ();

			lines[who] = lines.GetValueOrDefault (who) + 1;
			Assert.Equal (left, comics.leftBubble.activeSelf);
			Assert.Equal (!left, comics.rightBubble.activeSelf);
			// Player lines appear in the left bubble under the name Cheese, partner lines in the
			// right bubble under the speaker object's name.
			Assert.Equal ((left ? "Cheese" : speaker.name) + ": line " + lines[who] + ".", (left ? comics.leftText : comics.rightText).text);
			AudioSource voice = speaker.GetComponent<AudioSource> ();
			Assert.Equal (speaker.name + (step[1] == 'g' ? " greeting" : " statement"), voice.clip.name);
			Assert.True (voice.isPlaying);
			Assert.True (anim.GetBool ("Speak"));
			Assert.Same (speaker.GetComponent<SpeechController> ().mySnapshot, mixer.current);
			if (!left) {
				// The right bubble's x depends on the partner index: 100, 60 or 190.
				Assert.Equal (new[] { 100f, 60f, 190f }[who - '0'], comics.rightBubble.GetComponent<RectTransform> ().anchoredPosition.x);
			}
		}
	}

	[Fact]
	public void LevelTwentySwitchesPlayerAnimatorAtItsTwelfthLineAndEndsAtTwenty () {
		GameController gc = StartGame ();
		ComicsManager comics = Scenes.Level (20);
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		RuntimeAnimatorController first = new RuntimeAnimatorController (), second = new RuntimeAnimatorController ();
		Animator anim = player.GetComponent<Animator> ();
		anim.runtimeAnimatorController = first;
		SwitchAnimator switcher = player.AddComponent<SwitchAnimator> ();
		switcher.firstController = first;
		switcher.secondController = second;
		EngineHost.RunFrames (1);

		for (int order = 0; order < 22; order++) {
			// The first controller is expected through order 11 and the second from order 12, so
			// the switch happens in the twelfth NextText call; the third call plays the partner's
			// question clip.
			Assert.Same (order <= 11 ? first : second, anim.runtimeAnimatorController);
			comics.NextText ();
			if (order == 2) {
				Assert.Equal ("Partner question", comics.partners[0].GetComponent<AudioSource> ().clip.name);
			}
		}
		Assert.Same (second, anim.runtimeAnimatorController);
		// The 23rd call ends level 20: GameEnd is added and openedLevel is 20, not 21.
		comics.NextText ();
		Assert.Contains ("GameEnd", gc.achievementsList);
		Assert.Equal (20, gc.openedLevel);
	}

	[Fact]
	public void LevelEndGivesItsAchievementOpensNextLevelShowsScoreAndSaves () {
		GameController gc = StartGame (g => { g.openedLevel = 4; g.score = 42; });
		ComicsManager comics = Scenes.Level (4);
		EngineHost.RunFrames (1);
		// Fourteen NextText calls run level 4 to its end, which hides the comics, shows the end
		// canvas with the score 42 and flags a new achievement.
		for (int i = 0; i < 14; i++) {
			comics.NextText ();
		}
		Assert.False (comics.gameObject.activeSelf);
		Assert.True (comics.levelEndCanvas.activeSelf);
		Assert.Equal ("42", comics.levelEndCanvas.GetComponentInChildren<Text> ().text);
		Assert.True (gc.achievUnlocked);

		// A fresh start sees openedLevel 5 and the Love achievement, so the level end saved both.
		EngineHost.Reset ();
		GameController next = StartGame ();
		Assert.Equal (5, next.openedLevel);
		Assert.Equal (new[] { "Love" }, next.achievementsList);
	}

	[Fact]
	public void DialogueWithoutLinesEndsAtTheFirstNextTextWithoutAchievements () {
		GameController gc = StartGame (g => g.openedLevel = 10);
		ComicsManager comics = Scenes.Level (10);
		// With no partners and no lines, the first NextText ends the dialogue: both bubbles stay
		// hidden, the end canvas shows and openedLevel goes from 10 to 11, yet no achievement is
		// given.
		comics.partners = new GameObject[0];
		EngineHost.RunFrames (1);
		comics.NextText ();
		Assert.False (comics.leftBubble.activeSelf || comics.rightBubble.activeSelf);
		Assert.True (comics.levelEndCanvas.activeSelf);
		Assert.Equal (11, gc.openedLevel);
		Assert.Empty (gc.achievementsList);
		Assert.False (gc.achievUnlocked);
	}

	[Fact]
	public void BadgeShownWhileAchievementIsNewAndClearedByUncheck () {
		Image badge = null;
		CheckForAchievs check = null;
		// The badge is built before the game starts and the start has achievUnlocked set, so the
		// badge has to be enabled once StartGame returns.
		Scenes.Make ("Badge", go => {
			badge = go.AddComponent<Image> ();
			badge.enabled = false;
			check = go.AddComponent<CheckForAchievs> ();
			check.achievImage = badge;
		});
		GameController gc = StartGame (g => g.achievUnlocked = true);
		Assert.True (badge.enabled);

		check.UncheckAchiev ();
		Assert.False (gc.achievUnlocked);
		// Disabling and enabling the object makes it check again; with the flag cleared by
		// UncheckAchiev, the badge goes off.
		check.gameObject.SetActive (false);
		check.gameObject.SetActive (true);
		Assert.False (badge.enabled);
	}

	[Fact]
	public void LabelsComeFromTheLanguageFileAndCreditsRollThreeSecondsEach () {
		StartGame ();
		Text label = Label ("AskToBuy");
		AudioMixer mixer = new AudioMixer ();
		AudioMixerSnapshot normal = new AudioMixerSnapshot (mixer, "Normal");
		// Drunk is made current first, so the test can see the titles switch the mixer to Normal.
		new AudioMixerSnapshot (mixer, "Drunk").TransitionTo (0f);
		GameObject music = Scenes.Make ("Music", go => go.AddComponent<AudioSource> ().outputAudioMixerGroup = new AudioMixerGroup { audioMixer = mixer });
		Font firstFont = new Font (), secondFont = new Font ();
		AudioClip clip = new AudioClip ();
		Text credits = null;
		Scenes.Make ("Titles", go => {
			PlayTitles titles = go.AddComponent<PlayTitles> ();
			titles.myText = credits = go.AddComponent<Text> ();
			titles.music = music;
			titles.myClip = clip;
			titles.firstFont = firstFont;
			titles.secondFont = secondFont;
		});
		// One half-second frame starts the titles: the label has its text from the language file,
		// and the music plays the titles clip with Normal current.
		EngineHost.RunFrames (1, .5f);
		Assert.Equal ("Buy the full game to open this level?", label.text);
		AudioSource source = music.GetComponent<AudioSource> ();
		Assert.Same (clip, source.clip);
		Assert.True (source.isPlaying);
		Assert.Same (normal, mixer.current);

		for (int i = 0; i < 16; i++) {
			Assert.Equal ("Credits: line " + (i + 1) + ".", credits.text);
			Assert.Same (i >= 6 && i <= 14 ? secondFont : firstFont, credits.font);
			EngineHost.RunFrames (5, .5f);
			Assert.Equal ("Credits: line " + (i + 1) + ".", credits.text);
			EngineHost.RunFrames (1, .5f);
		}
	}
}
