/*
 * One error's identity, its kind and its readable details.
 */
namespace com.VelteRel.Error
{
    public interface IErrorData
    {
        string Id { get; }

        ErrorType Type { get; }

        string Name { get; }

        string Message { get; }

        string Code { get; }
    }
}
