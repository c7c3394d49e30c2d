using UnityEngine;

public class GoToStore : MonoBehaviour {
	public GameObject smallPackButton;
	public GameObject bigPackButton;
	public GameObject buyButton;
	public GameObject textPlace;

	/// <summary>
	/// Swaps the text and buy button for the two pack buttons; ReturnFromStore swaps them back.
	/// </summary>
	public void GoToMyStore () {
		textPlace.SetActive(false);
		buyButton.SetActive(false);
		smallPackButton.SetActive(true);
		bigPackButton.SetActive(true);
	}

	public void ReturnFromStore () {
		textPlace.SetActive(true);
		buyButton.SetActive(true);
		smallPackButton.SetActive(false);
		bigPackButton.SetActive(false);
	}
}
