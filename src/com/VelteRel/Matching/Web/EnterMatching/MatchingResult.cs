/*
 * Matcher result data source holding a code, a status, client data and a battle id as strings. It
 * also carries the connection details under connData, read into ConnectionData with host, port and
 * map.
 */
using com.VelteRel.Matching.Data;
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    public class MatchingResult : IDataSource
    {
        [JsonName(Name = "code")] public string Code;
        [JsonName(Name = "status")] public string Status;
        [JsonName(Name = "clientData")] public string ClientData;
        [JsonName(Name = "battleId")] public string BattleId;

        [JsonName(Name = "connData")] public ConnectionData ConnectionData;
    } // !class

} // !namespace
