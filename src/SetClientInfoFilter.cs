/*
 * Acts as one link in a chain of web controllers. Each outgoing request is stamped with client
 * information, a platform and a version, and then handed to the next controller.
 */
using com.VelteRel.Web;

public class SetClientInfoFilter : IWebController
{
    private readonly IWebController _next;
    private readonly string _platform;
    private readonly int _changeset;
	
	public SetClientInfoFilter(IWebController next)
	{
		_next = next;
		// Both values are set only here and never change, so every request carries the same client
		// information.
		_platform = "g";
		_changeset = 1;
    }

    /// <summary>
    ///   Sends request with adding ClientInformation.
    /// </summary>
    /// <param name="request">Request.</param>
    public void SendRequest(RequestBase request)
    {
        request.ClientInformation = new ClientInformation {Platform = _platform, Version = _changeset};
		_next.SendRequest(request);
	}
}
