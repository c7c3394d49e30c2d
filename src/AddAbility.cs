/*
 * A pickup that grants the ability named abilityName when the player touches it. It enables
 * whichever optional UI references are assigned, saves, and removes itself. After a scene load it
 * hides itself if that ability is already owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddAbility : MonoBehaviour {

    public string abilityName;
    public Button abilityButton;
    public GameObject abilityCanvas;
    public GameObject parentCanvas;
    public GameObject gameCanvasButton;
    public Image imageOfTwo;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameController.gameController.abilitiesList.Add(abilityName);
            if (gameCanvasButton)
            {
                gameCanvasButton.SetActive(true);
            }
            if (abilityButton)
            {
                abilityButton.interactable = true;
            }
            if (abilityCanvas)
            {
                abilityCanvas.SetActive(true);
                // parentCanvas is activated only together with abilityCanvas, so it must be
                // assigned whenever abilityCanvas is.
                parentCanvas.SetActive(true);
            }
            if (imageOfTwo)
            {
                imageOfTwo.color = Color.white;
            }
            GameController.gameController.Save();
            Destroy(gameObject);
        }
    }

    void OnLevelWasLoaded (int level) {
        if (GameController.gameController.abilitiesList.Contains(abilityName))
        {
            gameObject.SetActive(false);
        }
	}
}
