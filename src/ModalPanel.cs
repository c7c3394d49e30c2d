using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SmartLocalization;

public class ModalPanel : MonoBehaviour {
    
    public Text question; // Initialising buttons to hook events later
    public Button noButton;
    public Button yesButton;
    public Button okButton;
    public GameObject modalPanelObject;

    private static ModalPanel modalPanel;

    /// <summary>
    /// Finds the panel lazily and caches it; returns null, with only a log, when no active
    /// ModalPanel exists.
    /// </summary>
    public static ModalPanel Instance() {
        if (!modalPanel) {
            modalPanel = FindObjectOfType (typeof (ModalPanel)) as ModalPanel;
            if (!modalPanel) {
                Debug.Log ("There needs to be one active ModalPanel script on a GameObject in your scene");
            }  
        } 

        return modalPanel; 
    } 

	// Yes/No options
	public void Choice (string question, UnityAction noEvent, UnityAction yesEvent) {
		modalPanelObject.SetActive(true);
			
		// Assign Buttons
		this.noButton.onClick.RemoveAllListeners();
		this.noButton.onClick.AddListener(noEvent); // No button we can hook in the specified event
		this.noButton.onClick.AddListener(ClosePanel); // Add the no event first and then close event after so it hooks the no event first and then closes the panel

		this.yesButton.onClick.RemoveAllListeners();
		// Unlike No, Yes does not close the panel, so yesEvent must close or replace it itself.
		this.yesButton.onClick.AddListener(yesEvent);

		this.question.text = question;
		this.noButton.gameObject.SetActive(true);
		this.yesButton.gameObject.SetActive(true);
		this.okButton.gameObject.SetActive(false);
	}

	// Ok option
    public void Choice (string question, UnityAction okEvent) {
		modalPanelObject.SetActive(true);

		// Assign Buttons
		this.okButton.onClick.RemoveAllListeners();
		this.okButton.onClick.AddListener(okEvent); // Ok button we can hook in the specified event
		this.okButton.onClick.AddListener(ClosePanel); // Add the ok event first and then close event after so it hooks the ok event first and then closes the panel	

		this.question.text = question;
		this.noButton.gameObject.SetActive(false);
		this.yesButton.gameObject.SetActive(false);
		this.okButton.gameObject.SetActive(true);
    }

	// No Buttons
	public void Show (string message) {
		modalPanelObject.SetActive(true);
		this.question.text = message;
		this.yesButton.gameObject.SetActive(false);
		this.noButton.gameObject.SetActive(false);
		this.okButton.gameObject.SetActive(false);
	}
    
    public void ClosePanel() {
        modalPanelObject.SetActive(false);
    }
}
