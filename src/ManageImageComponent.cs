/*
 * Hides this object's Image by disabling the component while the GameObject stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageImageComponent : MonoBehaviour {
	public void DisableImage () {
		GetComponent<Image>().enabled = false;
	}
}
