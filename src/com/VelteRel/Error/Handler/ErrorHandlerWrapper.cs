/*
 * Links error handlers into a chain in which each wrapper runs its own step first and then the
 * child's, so one error passes through every OwnHandle in order.
 */
namespace com.VelteRel.Error.Handler
{
	public abstract class ErrorHandlerWrapper : IErrorHandler
	{
		private readonly IErrorHandler _childHandler;

		public ErrorHandlerWrapper(IErrorHandler childHandler)
		{
			_childHandler = childHandler;
		}

		public void Handle(IErrorData errorData)
		{
			OwnHandle(errorData);
			if (_childHandler != null)
			{
				_childHandler.Handle(errorData);
			}
		}

		protected abstract void OwnHandle(IErrorData errorData);

		/// <summary>
		/// Walks down the chain and returns the first handler of type T, outermost first, or null
		/// if none matches.
		/// </summary>
		public IErrorHandler GetHandler<T>() where T : IErrorHandler
		{
			if (this is T)
				return this;
			if (_childHandler != null)
				return _childHandler.GetHandler<T>();
			return null;
		}
	}
}
