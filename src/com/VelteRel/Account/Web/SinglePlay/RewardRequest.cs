/*
 * Base request bound to the singleplay endpoint; subclasses supply the response type.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Account.Web.SinglePlay
{
	internal class RewardRequest : RequestBase
	{
		public RewardRequest (Type typeResponse) : base("/api/v1/singleplay", typeResponse) { }
	}
}
