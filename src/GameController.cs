/*
 * Holds the player's progress and settings in one object that survives scene loads, and reads and
 * writes them to a binary save file. Awake picks the UI language and loads the save. It then makes
 * the first instance the shared GameController.gameController, which the other scripts read and
 * change directly; later copies destroy themselves. Save copies the persistent fields into a
 * PlayerData and serializes it. Load accepts only PlayerData and List<string> through
 * PlayerDataBinder and copies the fields back, while Restart deletes the file and resets progress.
 * Start builds the Speech arrays keyed by level number.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SmartLocalization;

public class GameController : MonoBehaviour {
	
	/// <summary>
	/// Only these fields reach the save file; score, achievUnlocked, lastChanceWasShown,
	/// previousLevel and similar fields have no counterpart here, so Save and Load do not carry
	/// them. BinaryFormatter stores members by name, so renaming one, such as openedLayer, breaks
	/// loading of files written before the rename.
	/// </summary>
	[Serializable]
	class PlayerData {											// Организация данных для передачи на устройство
		public int openedLayer;
		public int finalScore;
		public List<string> abilitiesList;
		public List<string> achievementsList;
		public float jumpVelocity;
		public float speed;
		public float invincibilityTime;
		public float invincibilityFillTime;
		public float freezeTime;
		public float freezeFillTime;
		public int gasAttackUses;
		public float musicVolume;
		public float FXVolume;
		public bool jumpOnTheLeftSide;
		public bool wasPurchased;
		public bool wasRated;
		public bool wasLikeOnFacebook;
		public bool hintWasShown;
		public int invincibilityTimes;
		public int killedWithGasAttack;
		public int killedBySuperstrike;
		public int meltTimes;
	}

	sealed class PlayerDataBinder : SerializationBinder {		// Разрешает только типы сохранения
		/// <summary>
		/// BinaryFormatter calls this for every type named in the stream; resolving only PlayerData
		/// and List&lt;string&gt; and throwing for anything else makes Load fail with
		/// SerializationException instead of building other types.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName) {
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (type == typeof(PlayerData) || type == typeof(List<string>)) {
				return type;
			}
			throw new SerializationException("Unexpected type in save file: " + typeName);
		}
	}

	/// <summary>
	/// The speaking character of each level, valued by its level number.
	/// </summary>
	public enum CHARACTER {
		/// <summary>
		/// Levels 1, 10, 14 and 18 have no member, matching the zero counts in Start's
		/// messagesOnEachLevel.
		/// </summary>
		SHAMAN = 2, APPLE = 3, YOGHURT = 4, GARBAGE = 5, COUNTRYMAN = 6, REDBERRY = 7, LOBSTER = 8, BARMAN = 9,
		VETERAN = 11, LIFERING = 12, BURGER = 13, COFFEE = 15, COCONUT = 16, FIG = 17, PELMEN = 19, WISECHEESE = 20
	}

	/// <summary>
	/// Set by the first Awake; the scripts here reach all shared progress through this field.
	/// </summary>
	public static GameController gameController;
	
	public int score;
	public int finalScore;
	public int openedLevel;
	public Dictionary<int, Speech[]> speeches;
	public float jumpVelocity = 16.5f;
	public float speed = 3f;
	public static float startSpeed = 3f;
	public static float startJump = 16.5f;	
	public float invincibilityTime = 2f;
	public float invincibilityFillTime = 20f;
	public float freezeTime = 3f;
	public float freezeFillTime = 20f;
	public float meltTime = 2f;
	public int gasAttackUses = 1;
	public List<string> abilitiesList;
	public List<string> achievementsList;
	public bool jumpOnTheLeftSide = true;
	public string language;
	public bool wasPurchased;
	public bool wasRated;
	public bool wasLikedOnFacebook;
	public DateTime wasNotRatedTime;
	public int invincibilityTimes;
	public int killedWithGasAttack;
	public int killedBySuperstrike;
	public int meltTimes;
	public bool achievUnlocked;
	/// <summary>
	/// LoadOnClick.LoadScene increments this each time the same level is loaded again in a row and
	/// resets it to 0 when a different level is loaded.
	/// </summary>
	public int lastChanceWasShown;
	public bool hintWasShown;
	public int hintWasShownTimes;
	public int previousLevel;
	public float musicVolume = 1f;
	public float FXVolume = 1f;
	public bool showCartoon = true;

	// Settings
	public string appleId = "YOUR_APPLE_APP_ID";
	public string androidAppUrl = "market://details?id=com.dalnovik.cheesiestgame";
	
	public LanguageManager languageManager;

	void Awake () {
		// Any system language other than Russian falls back to English.
		if (Application.systemLanguage.ToString() == "Russian") {
			language = "ru";
		} else {
			language = "en";
		}

		languageManager = LanguageManager.Instance;
		languageManager.ChangeLanguage(language);

		// Load runs before the null checks below, so a missing save or a save holding null lists
		// still leaves both lists empty rather than null, which GasAttack and GetAbility rely on
		// when they call Contains and Add.
		Load();

		if (abilitiesList == null) {
			abilitiesList = new List<string>();
		}

		if (achievementsList == null) {
			achievementsList = new List<string>();
		}

		// The first instance is kept across scene loads; a copy arriving with a later scene
		// destroys its own GameObject, though it has already set the language and run Load above.
		if (gameController == null) {
			DontDestroyOnLoad(gameObject);
			gameController = this;
		} else if (gameController != this) {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		speeches = new Dictionary<int, Speech[]>();
		// Entry lvl holds the number of Speech objects for level lvl + 1.
		int[] messagesOnEachLevel = new int[] {
			0, 11, 14, 13, 11, 13, 10, 9, 13, 0, 13, 14, 13, 0, 11, 12, 12, 0, 14, 22
		};

		// Example: i = 2 reads messagesOnEachLevel[1] = 11, so level 2 gets Speech(2, 0) through
		// Speech(2, 10); a count of 0 gives an empty array, so every level from 1 to 20 has a key.
		for (int i = 1, lvl = 0; i <= messagesOnEachLevel.Length; i++, lvl++) {
			Speech[] level = new Speech[messagesOnEachLevel[lvl]];
			for (int j = 0; j < messagesOnEachLevel[lvl]; j++) {
				level[j] = new Speech(i, j);
			}
			speeches.Add(i, level);
		}
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// On Android the back button arrives as Escape; the return keeps it from also quitting
			// outside scene 0, so only scene 0 quits.
			if (SceneManager.GetActiveScene().buildIndex != 0) {
				SceneManager.LoadScene(0);
				return;
			}

			Application.Quit();
		}
	}

	public void Save() {											// Запись данных
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create overwrites any earlier save at the same path that Load and Restart use.
		FileStream file = File.Create(Application.persistentDataPath + "/cheeseInfo.dat");
		
		var data = new PlayerData();
		data.openedLayer = openedLevel;
		data.finalScore = finalScore;
		data.abilitiesList = abilitiesList;
		data.achievementsList = achievementsList;
		data.speed = speed;
		data.jumpVelocity = jumpVelocity;
		data.freezeTime = freezeTime;
		data.freezeFillTime = freezeFillTime;
		data.invincibilityTime = invincibilityTime;
		data.invincibilityFillTime = invincibilityFillTime;
		data.gasAttackUses = gasAttackUses;
		data.jumpOnTheLeftSide = jumpOnTheLeftSide;
		data.wasPurchased = wasPurchased;
		data.wasRated = wasRated;
		data.wasLikeOnFacebook = wasLikedOnFacebook;
		data.invincibilityTimes = invincibilityTimes;
		data.killedWithGasAttack = killedWithGasAttack;
		data.killedBySuperstrike = killedBySuperstrike;
		data.meltTimes = meltTimes;
		data.musicVolume = musicVolume;
		data.FXVolume = FXVolume;
		data.hintWasShown = hintWasShown;

		bf.Serialize (file, data);
		file.Close ();
	}

	public void Load () {											// Отдача данных
		if (File.Exists(Application.persistentDataPath + "/cheeseInfo.dat")) {
			BinaryFormatter bf = new BinaryFormatter();
			// The binder has to be set before Deserialize to limit which types the file may
			// create.
			bf.Binder = new PlayerDataBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/cheeseInfo.dat", FileMode.Open);
			var buff = (PlayerData)bf.Deserialize(file);
			file.Close();

			openedLevel = buff.openedLayer;
			finalScore = buff.finalScore;
			abilitiesList = buff.abilitiesList;
			achievementsList = buff.achievementsList;
			speed = buff.speed;
			jumpVelocity = buff.jumpVelocity;
			freezeTime = buff.freezeTime;
			freezeFillTime = buff.freezeFillTime;
			gasAttackUses = buff.gasAttackUses;
			invincibilityTime = buff.invincibilityTime;
			invincibilityFillTime = buff.invincibilityFillTime;
			jumpOnTheLeftSide = buff.jumpOnTheLeftSide;
			wasPurchased = buff.wasPurchased;
			wasRated = buff.wasRated;
			wasLikedOnFacebook = buff.wasLikeOnFacebook;
			invincibilityTimes = buff.invincibilityTimes;
			killedBySuperstrike = buff.killedBySuperstrike;
			killedWithGasAttack = buff.killedWithGasAttack;
			meltTimes = buff.meltTimes;
			musicVolume = buff.musicVolume;
			FXVolume = buff.FXVolume;
			hintWasShown = buff.hintWasShown;
		}
	}

	public void Restart () {
		// Nothing is reset when no save file exists.
		if (File.Exists(Application.persistentDataPath + "/cheeseInfo.dat")) {
			File.Delete(Application.persistentDataPath + "/cheeseInfo.dat");
			speed = startSpeed;
			jumpVelocity = startJump;
			openedLevel = 1;
			finalScore = 0;
			invincibilityTimes = 0;
			killedWithGasAttack = 0;
			killedBySuperstrike = 0;
			gasAttackUses = 1;
			meltTimes = 0;
			// Flags such as wasPurchased and wasRated and the volume settings are left as they
			// are.
			abilitiesList = new List<string>();
			achievementsList = new List<string>();
			// LoadScene calls Save first, so the file just deleted is written again with these
			// reset values; this needs a LoadOnClick on this GameObject. With openedLevel 1, level
			// 0 passes its lock and purchase checks and scene 0 loads.
			gameObject.GetComponent<LoadOnClick>().LoadScene(0);
		}
	}
}
