/*
 * The action the update-required dialog runs when update is chosen.
 */
namespace com.VelteRel.Dialogs
{
    public interface IUpdateRequiredDialogArg
    {
        void UpdateClicked();
    }
}
