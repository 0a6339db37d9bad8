/*
 * Entry point that takes a RequestBase to send and returns nothing.
 */
namespace com.VelteRel.Web
{
    public interface IWebController
    {
        void SendRequest(RequestBase request);
    }
}
