/*
 * Text and the OK action for a one-button message dialog.
 */
namespace com.VelteRel.Dialogs
{
    public interface IMessageDialogArg
    {
        string Message { get; }

        string Title { get; }

        string LabelOk { get; }

        void OkClicked();
    }
}
