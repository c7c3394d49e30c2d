using UnityEngine;
using SmartLocalization;

/// <summary>
/// Opens the modal panel's forms for the shop and the paid level, with the language file's text.
/// </summary>
public class ShowQuestionWindow : MonoBehaviour {

	public void NotEnoughMoney () {
		ModalPanel modalPanel = ModalPanel.Instance ();
		modalPanel.Choice (LanguageManager.Instance.GetTextValue ("NotEnoughMoney"), modalPanel.ClosePanel);
	}

	public void AskToBuy () {
		ModalPanel modalPanel = ModalPanel.Instance ();
		modalPanel.Choice (LanguageManager.Instance.GetTextValue ("AskToBuy"), modalPanel.ClosePanel, BuyFullGame);
	}

	/// <summary>
	/// Yes buys the full game through the Purchaser on the object named IAPController, then closes
	/// the panel, which Yes does not do by itself.
	/// </summary>
	void BuyFullGame () {
		GameObject.Find ("IAPController").GetComponent<Purchaser> ().BuyNonConsumable ("fullgame");
		ModalPanel.Instance ().ClosePanel ();
	}
}
