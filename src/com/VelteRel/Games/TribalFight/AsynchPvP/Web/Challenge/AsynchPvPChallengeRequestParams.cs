/*
 * The challenge request body: identity plus the player's and the opponent's character types, sent
 * as character and characterOpponent.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Challenge
{
	internal class AsynchPvPChallengeRequestParams : IdentityParamsBase
	{
		[JsonName(Name = "character")]
		public CharacterType Character;

		[JsonName(Name = "characterOpponent")]
		public CharacterType CharacterOpponent;

	}
}
