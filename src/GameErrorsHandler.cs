/*
 * Handles game error code "204" by showing a dialog with localized text. Empty codes and other
 * codes are ignored at this level.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;

public class GameErrorsHandler : ErrorHandlerWrapper {

	private static Dictionary<string,int> Errors;

	private static Action doAction;

    public GameErrorsHandler(IErrorHandler childHandler) : base(childHandler) {
    }

    protected override void OwnHandle(IErrorData errorData) {
        if (string.IsNullOrEmpty(errorData.Code)) {
            return;
        }

        switch (errorData.Code) {
            case "204":
                // The OK action is empty, so closing the dialog changes nothing else.
                DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("errorcode.af.error_revenge_busy")) {ActionOk = () => {}});
                break;
        }
    }
}
