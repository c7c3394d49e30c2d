/*
 * A two-button popup. Create puts this component on a new GameObject with the given title and
 * message. The OK or cancel handler reports YES or NO through OnComplete, then destroys that
 * GameObject.
 */
using UnityEngine;

public class MNWP8Dialog : MNPopup {

	
	//--------------------------------------
	//  INITIALIZE
	//--------------------------------------
	
	public static MNWP8Dialog Create( string title, string message )  {
		MNWP8Dialog dialog = new GameObject("WP8Dialog").AddComponent<MNWP8Dialog>();
		dialog.title 	= title;
		dialog.message 	= message;
		dialog.init();
			
				
		return dialog;
	}
	
	
	
	public void init() {
	} 
	
	public void OnOkDel() {
		OnComplete(MNDialogResult.YES);
		GameObject.Destroy(this.gameObject);
	}
	
	public void OnCancelDel() {
		OnComplete(MNDialogResult.NO);
		GameObject.Destroy(this.gameObject);
	}
	
}
