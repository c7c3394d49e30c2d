/*
 * A one-button popup. Create builds it on a new GameObject with the given title and message, and
 * onPopUpCallBack reports YES through OnComplete, then destroys it.
 */
using UnityEngine;

public class MNWP8Message : MNPopup {

	
	//--------------------------------------
	//  INITIALIZE
	//--------------------------------------
	
	public static MNWP8Message Create( string title, string message )  {
		MNWP8Message dialog = new GameObject("WP8Message").AddComponent<MNWP8Message>();
		dialog.title 	= title;
		dialog.message 	= message;
		dialog.init();
			
				
		return dialog;
	}
	
	
	
	public void init() {
	} 
	
	public void onPopUpCallBack() {
		OnComplete(MNDialogResult.YES);
		GameObject.Destroy(this.gameObject);
	}
}
