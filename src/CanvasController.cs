/*
 * Keeps one persistent canvas across scene loads, destroying later duplicates, and hides the
 * loading image once a new scene has loaded.
 */
using UnityEngine;

public class CanvasController : MonoBehaviour {

    public GameObject loadingImage;

    private static Canvas canvas;

    void Awake()
    {
        if (canvas == null) {
            DontDestroyOnLoad(gameObject);
            canvas = GetComponent<Canvas>();
        }
        else if (canvas != GetComponent<Canvas>()) {
            Destroy(gameObject);
        }
    }

    void OnLevelWasLoaded () {
        if (loadingImage != null)
        {
            loadingImage.SetActive(false);
        }
    }
	
}
