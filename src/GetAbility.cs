/*
 * Buys an ability from the shop for its price in finalScore. When affordable, the name is added to
 * abilitiesList, the price is deducted and the related UI is unlocked. Upgrade tier names then set
 * fixed values on GameController, such as jumpVelocity or freezeTime, before progress is saved and
 * this buy control is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class GetAbility : MonoBehaviour {
	public int price;
	public Button abilityButton;
	public GameObject gameCanvasButton;
	public GameObject powersCanvas;
	public GameObject priceText;
	public Image imageOfTwo;

	public void GetMyAbility (string abilityName) {
		// Example: price 100 with finalScore 80 shows the not-enough-money prompt and changes
		// nothing; with 250, finalScore drops to 150.
		if (GameController.gameController.finalScore < price) {
			powersCanvas.GetComponent<ShowQuestionWindow>().NotEnoughMoney();
			return;
		}
		// Other scripts test ownership by this exact name, as GasAttack does with
		// Contains("GasAttack").
		GameController.gameController.abilitiesList.Add(abilityName);
		GameController.gameController.finalScore -= price;
		if (abilityButton) {
			abilityButton.interactable = true;
		}
		if (gameCanvasButton) {
			gameCanvasButton.SetActive(true);
		}
		if (priceText) {
			priceText.SetActive(false);
		}
		if (imageOfTwo) {
			imageOfTwo.color = Color.white;
		}

		// Tiers assign absolute values rather than adding to them, so Jump3 gives 17.5 whatever
		// was bought before.
		if (abilityName == "Jump2") {
			GameController.gameController.jumpVelocity = 17f;
		}
		
		if (abilityName == "Jump3") {
			GameController.gameController.jumpVelocity = 17.5f;
			if (!GameController.gameController.achievementsList.Contains("HippetyHop")) {
				GameController.gameController.achievementsList.Add("HippetyHop");
				GameController.gameController.achievUnlocked = true;
			}
		}
		
		if (abilityName == "RunSpeed2") {
			GameController.gameController.speed = 3.5f;
		}
		
		if (abilityName == "RunSpeed3") {
			GameController.gameController.speed = 4f;
		}
		
		if (abilityName == "Freeze2") {
			GameController.gameController.freezeTime = 3.5f;
			GameController.gameController.freezeFillTime = 15f;
		}
		
		if (abilityName == "Freeze3") {
			GameController.gameController.freezeTime = 4f;
			GameController.gameController.freezeFillTime = 10f;
		}
		
		if (abilityName == "GasAttack2") {
			GameController.gameController.gasAttackUses = 2;
		}
		
		if (abilityName == "Invincibility2") {
			GameController.gameController.invincibilityTime = 3f;
			GameController.gameController.invincibilityFillTime = 15f;
		}
		
		if (abilityName == "Invincibility3") {
			GameController.gameController.invincibilityTime = 4f;
			GameController.gameController.invincibilityFillTime = 10f;
		}
		
		if (abilityName == "Melt2") {
			GameController.gameController.meltTime = 2.5f;
		}
		
		if (abilityName == "Melt3") {
			GameController.gameController.meltTime = 3f;
		}

		GameController.gameController.Save();
		gameObject.SetActive(false);
	}
}
