/*
 * Parameters for a version check: the client version string under the JSON name "version".
 */
using System;

using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Sessions.Web.CheckVersion
{
    internal class CheckVersionRequestParams : RequestParamsBase
    {
        [JsonName(Name = "version")]
        public string Version;
    }
}
