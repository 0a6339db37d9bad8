/*
 * Reports authorization errors under the title "Error", then the wrapper passes each one down the
 * chain.
 */
namespace com.VelteRel.Error.Handler.BaseHandlers
{
	public class AuthorizationErrorHandler : ErrorHandlerWrapper
	{
		public AuthorizationErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IErrorData errorData)
		{
			switch (errorData.Message) {
				// Both named messages dispatch the same text they match, so their output equals
				// the default branch; errorData must be non-null.
				case "Неверный email или пароль":
					ErrorsManager.DispatchError("Error", "Неверный email или пароль");
					break;
				case "Имя пользователя недостаточной длины (не может быть меньше 3 символов)":
					ErrorsManager.DispatchError("Error", "Имя пользователя недостаточной длины (не может быть меньше 3 символов)");
					break;
				default:
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
			}
		}
	}
}
