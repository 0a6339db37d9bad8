/*
 * The init request body: identity, the player's and the opponent's character types, and a boolean
 * sent as "tutorial".
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init
{
       internal class AsynchPvPInitRequestParams : IdentityParamsBase
    {
		[JsonName(Name = "character")]
           public CharacterType Character;
	[JsonName(Name = "characterOpponent")]
            public CharacterType CharacterOpponent;
            [JsonName(Name = "tutorial")]
           public bool IsTutorial;
        }
}
