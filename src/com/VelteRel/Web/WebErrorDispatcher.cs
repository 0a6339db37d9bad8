/*
 * Hands an unprocessed web error to ErrorsManager as ErrorData built from its name, message and
 * code. Errors already processed are dropped, and a null error throws.
 */
using System;
using com.VelteRel.Dialogs;
using com.VelteRel.Error;
using com.VelteRel.Utils;
using JetBrains.Annotations;

namespace com.VelteRel.Web
{
	public static class WebErrorDispatcher
	{
		public static void DispatchError([NotNull] WebError error)
		{
			if(error == null)
				throw new ArgumentNullException("error");

			if(!error.IsProcessed)
			{
				var errorData = error.ToGameError();

				ErrorsManager.ErrorHandle(new ErrorData("", ErrorType.None, error.Name, error.Message, error.Code));
			}
		}
	}
}
