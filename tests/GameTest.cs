// What every test starts from: the engine stand-in reset and a temporary persistentDataPath,
// removed again afterwards. Tests run one at a time, since the engine's state is static.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {
	readonly string saveFolder = Directory.CreateTempSubdirectory ("game-test").FullName;

	protected GameTest () {
		EngineHost.Reset ();
		Application.persistentDataPath = saveFolder;
	}

	public void Dispose () => Directory.Delete (saveFolder, true);

	protected string SavePath => Path.Combine (saveFolder, "cheeseInfo.dat");

	/// <summary>The menu scene's GameController after its first frames: save loaded, lines built.</summary>
	protected GameController StartGame (Action<GameController> inspector = null) {
		GameObject go = Scenes.Make ("GameController", g => {
			GameController controller = g.AddComponent<GameController> ();
			inspector?.Invoke (controller);
			g.AddComponent<LoadOnClick> ();
		});
		EngineHost.RunFrames (1);
		return go.GetComponent<GameController> ();
	}

	/// <summary>A ModalPanel whose form (question text, yes, no and ok buttons) starts closed.</summary>
	protected static ModalPanel Panel () {
		ModalPanel panel = Scenes.Make ("ModalPanel", go => {
			ModalPanel m = go.AddComponent<ModalPanel> ();
			m.modalPanelObject = Scenes.Make ("Window", w => m.question = w.AddComponent<Text> (), go.transform);
			m.noButton = Scenes.Make ("No", b => b.AddComponent<Button> (), m.modalPanelObject.transform).GetComponent<Button> ();
			m.yesButton = Scenes.Make ("Yes", b => b.AddComponent<Button> (), m.modalPanelObject.transform).GetComponent<Button> ();
			m.okButton = Scenes.Make ("Ok", b => b.AddComponent<Button> (), m.modalPanelObject.transform).GetComponent<Button> ();
		}).GetComponent<ModalPanel> ();
		panel.modalPanelObject.SetActive (false);
		return panel;
	}
}
