/*
 * Request to the awards unlock endpoint, sent with method name "wear" and answered by
 * UnlockResponse.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Items.Web.Unlock
{
    class UnlockRequest : RequestBase
    {
        public UnlockRequest() : base("/api/v1/awards/unlock", typeof(UnlockResponse))
        {
            Method = "wear";
        }
    }
}
