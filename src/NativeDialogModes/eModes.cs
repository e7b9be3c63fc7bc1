namespace NativeDialogModes
{
	/// <summary>
	/// Values are set explicitly to 0 and 1, so they stay fixed if the members are reordered.
	/// </summary>
	public enum eModes
	{
		/// <summary>
		/// Fall to webview dialog
		/// </summary>
		WEBVIEW_DIALOG_MODE = 0, 
		
		/// <summary>
		/// The native share dialog is shown when one of the Share or Associate buttons is clicked. Privacy controls are not shown for the user to choose. This behaves similarly to GameMode by posting to the person’s news feed and having success and failure callbacks. 
		/// </summary>
		FAST_APP_SWITCH_SHARE_DIALOG = 1, 
	}
}
