/*
 * Message dialog argument whose OK click runs the optional ActionOk callback, and does nothing
 * when none is set.
 */
using com.VelteRel.Dialogs;

public class WindowMessageArg : MessageDialogArg, IWindowMessageArg
{
	public WindowMessageArg(string message)
	{
		Message = message;
	}

	public override void OkClicked()
	{
		if (ActionOk != null)
		{
			ActionOk();
		}
	}
}
