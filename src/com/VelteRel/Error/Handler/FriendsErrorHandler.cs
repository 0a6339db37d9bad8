/*
 * Reports friends errors under the title "Error"; the named not-found message and all other
 * messages are dispatched unchanged before the error goes down the chain.
 */
namespace com.VelteRel.Error.Handler
{
	public class FriendsErrorHandler : ErrorHandlerWrapper
	{
		public FriendsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IErrorData errorData)
		{
			switch (errorData.Message) {
				case "Игрок с таким email или nickname не найден":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				default:
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
			}
		}

	}
}
