/*
 * Maps authorization error codes 100 to 104 to dispatched errors titled "Authorized Faild". Each
 * code has its own localized message and they all share one close callback.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using com.VelteRel.Games.TribalFight.GameSession;

public class ShopErrorsHandler : ErrorHandlerWrapper {
	private static Dictionary<string,int> Errors;

	private static Action doAction;

    public ShopErrorsHandler(IErrorHandler childHandler) : base(childHandler) {
    }

    protected override void OwnHandle(IErrorData errorData) {

        // The callback hides the waiting indicator on the registration-name window only when that
        // window's instance exists.
        Action a = () => {
            if(WindowEnterRegistrationName.I) WindowEnterRegistrationName.I.HideWaiting();
        };

        // Codes outside 100–104 fall through without any action at this level.
        switch (errorData.Code)
        {
            // All five cases share the same title, so only the localized message tells them apart.
            case "103":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_uninu"), a,errorData.Code);
            break;
            case "104":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_unicus"), a,errorData.Code);
            break;
            case "101":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_unie"), a,errorData.Code);
            break;
            case "100":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_uinf"), a,errorData.Code);
            break;
            case "102":
            	ErrorsManager.DispatchError("Authorized Faild", LocalizationManager.Text("errorcode.af.error_unliw"), a,errorData.Code);
            break;
        }



       
    }


}
