public enum MNDialogResult {
	YES,
	NO
}
