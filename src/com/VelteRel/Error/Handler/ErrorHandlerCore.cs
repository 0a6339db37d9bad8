/*
 * Ends a handler chain: EHCore handles nothing, and GetHandler here checks only this object, so a
 * search that reaches it without a match returns null.
 */
namespace com.VelteRel.Error.Handler
{	
	public abstract class ErrorHandlerCore : IErrorHandler
	{
		public abstract void Handle(IErrorData errorData);

		public IErrorHandler GetHandler<T>() where T : IErrorHandler
		{
			if (this is T)
				return this;
			return null;
		}
	}

	public class EHCore : ErrorHandlerCore
	{
		public override void Handle(IErrorData errorData)
		{
		}
	}
}
