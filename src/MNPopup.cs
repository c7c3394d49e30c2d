using System;

/// <summary>
/// A native popup that reports its result through OnComplete, which does nothing until a caller
/// sets it.
/// </summary>
public class MNPopup : BaseWP8Popup {

	public Action<MNDialogResult> OnComplete = delegate {};
}
