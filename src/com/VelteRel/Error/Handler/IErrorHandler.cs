/*
 * Handles error data; GetHandler<T> returns the handler of type T.
 */
namespace com.VelteRel.Error.Handler
{
    public interface IErrorHandler
    {
        void Handle(IErrorData errorData);

        IErrorHandler GetHandler<T>() where T : IErrorHandler;
    }
}
