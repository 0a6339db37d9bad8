/*
 * The revenge request body: the shared fight-id parameters plus the player's character type, sent
 * as "character".
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Revenge
{
       internal class AsynchPvPRevengeRequestParams : AsynchPvPFightIdRequestParams
	{
		[JsonName(Name = "character")]
		public CharacterType CharacterType;
		}
}
