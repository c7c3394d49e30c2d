/*
 * Button that opens the social page, rewards 50 points, records wasLikedOnFacebook and saves; at
 * Start it removes itself when that flag is already set.
 */
using UnityEngine;

public class GoToFacebook : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (GameController.gameController.wasLikedOnFacebook) {
			Destroy(gameObject);
		}
	}
	
	public void LikeUsOnFacebook () {
		Application.OpenURL("https://www.facebook.com/examplepage");
		GameController.gameController.finalScore += 50;
		GameController.gameController.wasLikedOnFacebook = true;
		GameController.gameController.Save();
		Destroy(gameObject);
	}
}
