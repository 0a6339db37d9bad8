/*
 * Start-battle request to /api/v1/single/start, with method "start", answered by
 * SingleStartBattleResponse.
 */
using System;
using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle
{
    class SingleStartBattleRequest : RequestBase
    {
        public SingleStartBattleRequest() : base("/api/v1/single/start", typeof (SingleStartBattleResponse))
        {
            Method = "start";
        }
    }
}
