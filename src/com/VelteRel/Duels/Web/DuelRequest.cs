/*
 * Base for duel requests that fixes the "/api/v1/duel" path; subclasses supply the response type
 * and method.
 */
using com.VelteRel.Web;
using System;
namespace com.VelteRel.Duels.Web
{
    class DuelRequest : RequestBase
    {
        public DuelRequest(Type typeResponse): base("/api/v1/duel", typeResponse){}
    }
}
