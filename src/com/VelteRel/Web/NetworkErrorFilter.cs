/*
 * Wraps another web controller and intercepts each request's completion. SendRequest replaces
 * request.Completed with a wrapper. On completion, the wrapper puts the caller's delegate back and
 * then calls request.OnCompleted in every branch, whatever the response says. A null request
 * throws before anything is sent.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Dialogs;
using JetBrains.Annotations;
using Privanor;

namespace com.VelteRel.Web
{
	public class NetworkErrorFilter : IWebController
	{
		public const string NAME_NETWORK_CONNECTION = "network.connection";
		public const string NAME_NETWORK_JSON = "network.json";

		private readonly IWebController _webController;
		readonly Logger logger = LogManager.GetLogger("NetworkErrorFilter");

		public NetworkErrorFilter([NotNull] IWebController webController)
		{
			_webController = webController;
		}

		public void SendRequest(RequestBase request)
		{
			if(request == null)
				throw new ArgumentNullException("request");

			var completeAction = request.Completed;

			request.Completed = () => 
			{
				PreprocessResponse(request, completeAction);
			};

			_webController.SendRequest(request);
		}

		private void PreprocessResponse(RequestBase request, Action completeAction)
		{
			// Restoring the original delegate first means a request sent again is wrapped once
			// more, not wrapped on top of the old wrapper.
			request.Completed = completeAction;

			if(request.Response.Ok)
			{
				request.OnCompleted();
				return;
			}

			WebError error = request.Response.Error;

			if(error.IsProcessed)
			{
				request.OnCompleted();
				return;
			}
							
			request.OnCompleted();
		}

		private IYesNoDialogArg GetRetryOrRestartDialogArg(RequestBase request)
		{
			return new YesNoDialogArg()
			{
				ActionYes = () =>
				{
					SendRequest(request);
				},
				ActionNo = () =>
				{
					request.Response.Error.IsProcessed = true;
					request.OnCompleted();
				}
			};
		}
	}
}
