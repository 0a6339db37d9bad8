/*
 * Version check response; its JSON "result" field deserializes into a CheckVersionResult.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Sessions.Web.CheckVersion
{
    internal class CheckVersionResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public CheckVersionResult Result;
    }
}
