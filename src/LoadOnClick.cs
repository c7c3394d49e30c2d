/*
 * Saves progress and then loads a level if it is unlocked. The lastChanceWasShown repeat counter
 * is updated before the lock check, so a refused load still counts. Loading level 6 without a
 * purchase shows the buy prompt and hides this object instead.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadOnClick : MonoBehaviour {
	public GameObject loadingImage;

	public void LoadScene (int level) {
		GameController.gameController.Save();

		if (level == GameController.gameController.previousLevel) {
			GameController.gameController.lastChanceWasShown++;
		} else {
			GameController.gameController.lastChanceWasShown = 0;
			GameController.gameController.previousLevel = level;
		}

		if (level > GameController.gameController.openedLevel) {
			return;
		}

		if ((level == 6) && (!GameController.gameController.wasPurchased)) {
			GetComponent<ShowQuestionWindow>().AskToBuy();
			gameObject.SetActive(false);
			return;
		}
		Time.timeScale = 1f;
		if (loadingImage) {
			loadingImage.SetActive(true);
		}
		System.GC.Collect();
		SceneManager.LoadScene(level);
	}
}
