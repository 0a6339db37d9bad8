/*
 * Two native dialog modes: a web-view dialog and a fast app-switch share dialog.
 */
namespace NativeDialogModes
{
	public enum eModes : int {
		WEBVIEW_DIALOG_MODE = 0,
		FAST_APP_SWITCH_SHARE_DIALOG = 1,
	}
}
