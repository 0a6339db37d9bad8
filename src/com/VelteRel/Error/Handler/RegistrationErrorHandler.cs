/*
 * Reports registration errors under the title "Error" and then lets the wrapper pass them down the
 * chain.
 */
namespace com.VelteRel.Error.Handler
{
	public class RegistrationErrorHandler : ErrorHandlerWrapper
	{
		public RegistrationErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IErrorData errorData)
		{
			switch (errorData.Message) {
				// Every named case, like the default, dispatches the message unchanged, so the
				// case list changes no output; errorData must be non-null because Message is read
				// first.
				case "email имеет неверное значение":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				case "password_confirmation не совпадает с подтверждением":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				case "password недостаточной длины (не может быть меньше 6 символов)":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				case "nickname уже существует":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				case "email уже существует":
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
				default:
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
			}
		}			
	}
}
