/*
 * Base request bound to the sessions endpoint; subclasses supply the expected response type.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.CheckVersion.Web
{
	internal class SessionsRequest : RequestBase
	{
		public SessionsRequest(Type typeResponse) : base("/api/v1/sessions", typeResponse) 
		{}
	}
}
