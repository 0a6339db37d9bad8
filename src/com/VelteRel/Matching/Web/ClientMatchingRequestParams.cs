/*
 * Base parameters for matcher calls, adding the caller's identity under the JSON key identity to
 * RequestParamsBase.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web.EnterMatching;

namespace com.VelteRel.Matching.Web
{
    public class ClientMatchingRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity;
    } // !class

} // !namespace
