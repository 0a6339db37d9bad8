/*
 * A sent web request with a completion event, an error flag, a message and response text.
 */
using System;

namespace com.VelteRel.Web
{
    public interface ITransportRequest
    {
        event Action Completed;

        bool IsError { get; }

        string Message { get; }

        string ResponseData { get; }
    }
}
