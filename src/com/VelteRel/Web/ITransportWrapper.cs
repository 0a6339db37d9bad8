/*
 * Sends string data to a URI and returns the ITransportRequest that follows it.
 */
using System;

namespace com.VelteRel.Web
{
    public interface ITransportWrapper
    {
        ITransportRequest Send(Uri uri, string data);
    }
}
