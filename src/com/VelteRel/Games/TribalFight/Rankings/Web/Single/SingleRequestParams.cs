/*
 * Identity parameters plus the character, sent under the JSON key "character".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Rankings.Web.Single
{
    class SingleRequestParams : IdentityParamsBase
    {
        [JsonName(Name="character")]
        public CharacterType CharacterType;
    }
}
