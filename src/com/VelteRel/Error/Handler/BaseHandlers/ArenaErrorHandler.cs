/*
 * Error handler wrapper whose own step reports the error to ErrorsManager under "Arena", passing
 * along the error's message and code.
 */
using com.VelteRel.Arena;
using com.VelteRel.Utils;

namespace com.VelteRel.Error.Handler.BaseHandlers
{
	public class ArenaErrorHandler : ErrorHandlerWrapper
	{
		public ArenaErrorHandler (IErrorHandler childHandler) : base(childHandler)
		{}

		protected override void OwnHandle (IErrorData errorData)
		{
			ErrorsManager.DispatchError("Arena", errorData.Message, null, errorData.Code);
		}
	}
}
