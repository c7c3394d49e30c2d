using UnityEngine;
using Billing;

/// <summary>
/// Buys and restores the game's products through the store; only a paid answer grants them.
/// The full game opens the paid level 6, the packs add 100 and 500 points.
/// </summary>
public class Purchaser : MonoBehaviour {

	public void BuyConsumable (string productId) {
		Buy (productId, true);
	}

	public void BuyNonConsumable (string productId) {
		Buy (productId, false);
	}

	public void RestorePurchases () {
		string[] restored = Store.Restore ();
		if (restored.Length == 0) {
			Debug.Log ("No purchases were restored.");
		}
		foreach (string productId in restored) {
			Grant (productId);
		}
	}

	void Buy (string productId, bool consumable) {
		if (Store.Purchase (productId, consumable)) {
			Grant (productId);
		} else {
			Debug.Log ("The purchase of " + productId + " was not paid.");
		}
	}

	void Grant (string productId) {
		if (productId == "fullgame") {
			GameController.gameController.wasPurchased = true;
		} else if (productId == "smallpack") {
			GameController.gameController.finalScore += 100;
		} else if (productId == "bigpack") {
			GameController.gameController.finalScore += 500;
		}
		GameController.gameController.Save ();
	}
}
