/*
 * A notification from the web side with an id, a domain, a name and a dictionary of named values.
 */
using System.Collections.Generic;

namespace com.VelteRel.Web
{
    public interface IWebNotification
    {
        string ID { get; }

        string Domain { get; }

        string Name { get; }

        IDictionary<string, object> Data { get; }
    }
}
