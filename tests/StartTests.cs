/*
 * Checks one start: it picks English, reads the level saved by an earlier start, builds speeches
 * for levels 1 to 20 with 22 lines in level 20, and keeps the same single GameController after the
 * menu reloads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {

	[Fact]
	public void StartChoosesLanguageLoadsSaveKeepsOneControllerAndBuildsLines () {
		StartGame (gc => { gc.openedLevel = 4; gc.Save (); });
		GameController first = GameController.gameController;
		Assert.Equal ("en", first.language);
		Assert.Equal (4, first.openedLevel);
		Assert.Equal (Enumerable.Range (1, 20), first.speeches.Keys.OrderBy (k => k));
		Assert.Equal (22, first.speeches[20].Length);
		Assert.Equal ("Shaman: line 1.", first.speeches[2][0].text);

		EngineHost.SetScene (0, () => Scenes.Menu ());
		SceneManagerLoad (0);
		Assert.Same (first, GameController.gameController);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Untagged"), go => go.GetComponent<GameController> ());
	}

	static void SceneManagerLoad (int index) {
		UnityEngine.SceneManagement.SceneManager.LoadScene (index);
		EngineHost.RunFrames (1);
	}
}
