/*
 * Identity plus the name of the character's CharacterType, sent as a string.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle
{
    class SingleStartBattleRequestParams : IdentityParamsBase
    {
        [JsonName(Name = "character")]
        public string Character;
    }
}
