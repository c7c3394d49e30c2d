// The start: does the engine's part for one short run of the game. It builds the menu scene, runs
// frames so that the save is loaded and the dialogue lines are built, finishes level 1 (it has
// no dialogue) so that level 2 opens, opens level 2 through LoadOnClick.LoadScene, plays its whole
// dialogue through NextText while printing each line, then prints the level opened and the score.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		EngineHost.SetScene (1, () => Scenes.Level (1));
		EngineHost.SetScene (2, () => Scenes.Level (2));
		LoadOnClick loader = Scenes.Menu ().GetComponent<LoadOnClick> ();
		EngineHost.RunFrames (2);
		Console.WriteLine ("Save loaded from " + Application.persistentDataPath + "; level opened: " + GameController.gameController.openedLevel);

		foreach (int level in new[] { 1, 2 }) {
			loader.LoadScene (level);
			EngineHost.RunFrames (2);
			Console.WriteLine ("Level " + level + " (scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + ")");
			ComicsManager comics = (ComicsManager)UnityEngine.Object.FindObjectOfType (typeof (ComicsManager));
			for (comics.NextText (); comics.gameObject.activeSelf; comics.NextText ()) {
				if (comics.leftBubble.activeSelf) {
					Console.WriteLine ("  left:  " + comics.leftText.text);
				} else if (comics.rightBubble.activeSelf) {
					Console.WriteLine ("  right: " + comics.rightText.text);
				}
			}
			Console.WriteLine ("Level opened: " + GameController.gameController.openedLevel + "; score shown: "
				+ comics.levelEndCanvas.GetComponentInChildren<UnityEngine.UI.Text> ().text
				+ "; score saved: " + GameController.gameController.finalScore);
		}
	}
}
