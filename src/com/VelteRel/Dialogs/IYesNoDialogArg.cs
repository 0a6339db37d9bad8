/*
 * Labels, text and both actions for a two-choice yes/no dialog.
 */
namespace com.VelteRel.Dialogs
{
    public interface IYesNoDialogArg
    {
        string LabelYes { get; }

        string LabelNo { get; }

        string Message { get; }

        string Title { get; }

        void YesClicked();

        void NoClicked();
    }
}
