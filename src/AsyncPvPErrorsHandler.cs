/*
 * Turns asynchronous PvP error code "202" into a dispatched error whose callback loads the
 * WorldMap scene. Other codes get no handling at this level.
 */
using System;

using System.Collections.Generic;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using UnityEngine;

public class AsyncPvPErrorsHandler : ErrorHandlerWrapper {

	private static Dictionary<string,int> Errors;

	private static Action doAction;

    public AsyncPvPErrorsHandler(IErrorHandler childHandler) : base(childHandler) {
    }

    protected override void OwnHandle(IErrorData errorData) {
        switch (errorData.Code) {
        case "202":
            ErrorsManager.DispatchError("Matching fail", "OPPONENT IS NOT FOUND",()=>{Application.LoadLevel("WorldMap");},errorData.Code);
        break;
    }
}
}
