/*
 * Holds arena state: an arena id, the available bets and arena nodes. Bet maps one bet's id, value
 * and currency from JSON.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Dialogs;

namespace com.VelteRel.Arena
{
	public class ArenaData : IData
	{
        public int myArenaId;
		public Bet[] bets { get; set; }
		public ArenaNode[] lists;

        public ArenaData()
        {
		}
	}
	public class Bet
	{
		[JsonName(Name = "id")]
		public int id;
		[JsonName(Name = "value")]
        public int value;
		[JsonName(Name = "currency")]
		public string currency = "";
	}
}
