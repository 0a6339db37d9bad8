/*
 * Turns the duel error codes "d1" to "d4" into fixed Russian messages and reports them under the
 * title "Error", then the wrapper hands the error to the next handler.
 */
namespace com.VelteRel.Error.Handler
{
	public class DuelsErrorHandler : ErrorHandlerWrapper
	{
		public DuelsErrorHandler(IErrorHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IErrorData errorData)
		{
		    switch (errorData.Message) {
				case "d1":
					ErrorsManager.DispatchError("Error", "Некорректный формат времени. Пожалуйста, укажите время в формате \"Часы : Минуты\"");
					break;
				case "d2":
					ErrorsManager.DispatchError("Error", "Пожалуйста, укажите время более позднее, чем время в меню игры.");
					break;
				case "d3":
					ErrorsManager.DispatchError("Error", "Данная заявка уже не актуальна. Выберите другую заявку.");
					break;
				case "d4":
					ErrorsManager.DispatchError("Error", "Техническая ошибка.");
					break;
				// Any text that is not one of these codes is dispatched unchanged.
				default:
					ErrorsManager.DispatchError("Error", errorData.Message);
					break;
			}
		}
	}
}
