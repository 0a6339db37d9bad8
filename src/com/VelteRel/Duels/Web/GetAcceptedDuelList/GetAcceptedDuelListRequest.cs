/*
 * Requests the accepted-duel list by naming method "getAcceptedDuelList" on the duel path,
 * together with its response type.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.GetAcceptedDuelList
{
    class GetAcceptedDuelListRequest : DuelRequest
    {
        public GetAcceptedDuelListRequest(): base(typeof(GetAcceptedDuelListResponse))
        {
            Method = "getAcceptedDuelList";
        }
    }
}
