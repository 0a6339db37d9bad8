/*
 * Finish-battle request to /api/v1/single/finish, with method "finish", answered by
 * SingleFinishBattleResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class SingleFinishBattleRequest : RequestBase
    {
        public SingleFinishBattleRequest() : base("/api/v1/single/finish", typeof(SingleFinishBattleResponse))
        {
            Method = "finish";
        }
    }
}
