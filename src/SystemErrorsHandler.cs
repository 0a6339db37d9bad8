/*
 * Handles system error codes: "2" shows a fixed message, and "1" closes the current window and
 * offers a scene reload. Empty codes are ignored.
 */
using System.Collections.Generic;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using UnityEngine;


public class SystemErrorsHandler : ErrorHandlerWrapper {

	private static Dictionary<string,int> Errors;

    public SystemErrorsHandler(IErrorHandler childHandler) : base(childHandler) {
    }

    protected override void OwnHandle(IErrorData errorData) {
        if (string.IsNullOrEmpty(errorData.Code)) {
            return;
        }

        switch (errorData.Code) {
            case "2":
                ErrorsManager.DispatchError("Message", "ERROR 404", null, errorData.Code);
                break;

            case "1":
        	    string sceneName = string.Empty;

		        // A failure during authorization reloads the Authorization scene; anywhere else it
		        // returns to Main.
		        if (Application.loadedLevelName == "Authorization") {
			        sceneName = "Authorization";
		        }
		        else {
			        sceneName = "Main";
		        }

                WindowsManager.HideCurrent();
                // sceneName is fixed before the callback is created, so the target scene is chosen
                // when the error arrives, not when OK is pressed.
                ErrorsManager.DispatchError("Message", LocalizationManager.Text("error.ping"),()=>{ Application.LoadLevel(sceneName); },errorData.Code);
			break;
        }

        
    }
}
