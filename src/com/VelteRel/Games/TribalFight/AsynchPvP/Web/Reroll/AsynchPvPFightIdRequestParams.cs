/*
 * The shared body for requests that name an existing fight: identity, fight id, a tutorial flag
 * and a "brutal" flag. The finish and revenge parameters extend it.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Reroll
{
       internal class AsynchPvPFightIdRequestParams : IdentityParamsBase
    {
		[JsonName(Name = "fightId")]
		public string FightId;

            [JsonName(Name = "tutorial")]
            public bool IsTutorial;

            [JsonName(Name = "brutal")]
		public bool IsBrutalReward;
           }
}
