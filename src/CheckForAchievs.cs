/*
 * Shows the new-achievement badge while GameController's achievUnlocked flag is set, checked on
 * enable and at start. UncheckAchiev clears the flag and hides the badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckForAchievs : MonoBehaviour {

    public Image achievImage;

	void OnEnable () {
        if (GameController.gameController != null) {
            if (GameController.gameController.achievUnlocked)
            {
                achievImage.enabled = true;
            }
        }
	}
	
	void Start () {
        if (GameController.gameController.achievUnlocked)
        {
            achievImage.enabled = true;
        }
	}

    public void UncheckAchiev()
    {
        GameController.gameController.achievUnlocked = false;
        achievImage.enabled = false;
    }
}
