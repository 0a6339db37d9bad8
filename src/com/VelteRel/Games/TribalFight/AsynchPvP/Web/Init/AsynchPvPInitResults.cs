/*
 * The JSON shape of an init result: a fight id, a top-level bet and the opponent's profile.
 * Challenge and revenge replies also use it, and the reroll result extends it as a subclass.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Games.TribalFight.Profile.Web.GetData;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init
{
	internal class AsynchPvPInitResults : IDataSource
	{
		#region Constructors

		public AsynchPvPInitResults()
		{
			
		}

		#endregion

		#region Fields

		[JsonName(Name = "fightId")]
		public string FightId;

		[JsonName(Name = "opponent")]
		public DSOpponent Opponent;

		[JsonName(Name = "bet")]
		public int Bet;
		#endregion
	}

	internal class DSOpponent
	{
		[JsonName(Name = "nickname")]
		public string Nickname = "";

		/// <summary>
		/// Kept as a string; the readers parse it into CharacterType by name.
		/// </summary>
		[JsonName(Name = "type")]
		public string CharacterType = "";

		[JsonName(Name = "scroll")]
		public bool HasScroll;

		[JsonName(Name = "level")]
		public int Level;

		[JsonName(Name = "rating")]
		public int Rating;

		[JsonName(Name = "exp")]
		public int Experience;

		[JsonName(Name = "avatar")]
		public int AvatarId;

		[JsonName(Name = "aura")]
		public int AuraId;

		[JsonName(Name = "activeItems")]
		public DSItem Items;

		[JsonName(Name = "silver")]
		public int Silver;

		/// <summary>
		/// The shown readers take the bet from the top-level field, not from this one.
		/// </summary>
		[JsonName(Name = "bet")]
		public int Bet;
	}
}
