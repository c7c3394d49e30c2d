/*
 * Sets this object's Text to the localized string keyed by the GameObject's name. If
 * GameController's reference no longer holds the language manager, it fetches it again in the
 * stored language.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LocalizeMe : MonoBehaviour {
	void Start () {
		string key = gameObject.name;
		if (!GameController.gameController.languageManager) {
			GameController.gameController.languageManager = LanguageManager.Instance;
			GameController.gameController.languageManager.ChangeLanguage(GameController.gameController.language);
		}
		gameObject.GetComponent<Text>().text = GameController.gameController.languageManager.GetTextValue(key);
	}
}
