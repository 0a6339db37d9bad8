/*
 * Reports every notifications error under the title "Error" with its message unchanged, then the
 * wrapper passes it down the chain.
 */
namespace com.VelteRel.Error.Handler.BaseHandlers
{
	public class NotificationsErrorHandler : ErrorHandlerWrapper
	{
		public NotificationsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IErrorData errorData)
		{
			switch (errorData.Message) {
				
				default: 
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
			}
		}
	}
}
