/*
 * Holds only a popup title and message; it has no behaviour.
 */
using UnityEngine;



public class BaseWP8Popup : MonoBehaviour {
	
	public string title;
	public string message;
	
}
