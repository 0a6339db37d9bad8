/*
 * Defines the enterMatching call, answered by EnterMatchingResponse. Its parameters add a code, a
 * bet id and value, and a game id to the inherited identity, each under its own lower-case JSON
 * key.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Matching.Web.EnterMatching
{
    internal class EnterMatchingRequest : ClientMatchingRequest
    {
        public EnterMatchingRequest() : base(typeof(EnterMatchingResponse))
        {
            Method = "enterMatching";
        }
    }

    public class EnterMatchingRequestParams : ClientMatchingRequestParams
    {
        [JsonName(Name = "code")]
        public string Code;

        [JsonName(Name = "betId")]
        public string BetId;

        [JsonName(Name = "betValue")]
        public int BetValue;

        [JsonName(Name = "gameId")]
        public string GameId;
    } // !class

} // !namespace
