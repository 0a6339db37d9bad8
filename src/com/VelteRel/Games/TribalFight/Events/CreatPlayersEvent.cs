/*
 * Builds a snapshot of the first two fighters for a game event: id, nickname, character, maximum
 * health, starting direction, avatar and aura. The parameterless constructor leaves Fighters null.
 */
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Net.Parse;
using com.VelteRel.Serializer;

namespace com.VelteRel.Games.TribalFight.Events
{
	/// <summary>
	/// Creat players event.
	/// </summary>
	public class CreatPlayersEvent : IGameEvent, IParserData
	{
		public PlayerDataTmp[] Fighters;
		
		public CreatPlayersEvent () {}

		public CreatPlayersEvent ( IFighter[] fighters )
		{
			// There are exactly two slots: the array passed in needs at least two fighters, each
			// with a FighterDirection component, and any further entries are ignored.
			Fighters = new PlayerDataTmp[ 2 ];

			PlayerDataTmp playerState = new PlayerDataTmp ()
			{
				Id = fighters[0].ID,
				Nickname = fighters[0].Data.Nickname,
				CharacterType = fighters[0].Data.CharacterType,
				HealthMax = fighters[0].Data.HealthMax,
				DirectionType = fighters[0].GetComponent<FighterDirection> ().FirstDirection,
				Avatar = fighters[0].Data.AvatarId,
				Aura = fighters[ 0 ].Data.AuraId
			};

			PlayerDataTmp playerState1 = new PlayerDataTmp ()
			{
				Id = fighters[1].ID,
				Nickname = fighters[1].Data.Nickname,
				CharacterType = fighters[1].Data.CharacterType,
				HealthMax = fighters[1].Data.HealthMax,
				DirectionType = fighters[1].GetComponent<FighterDirection> ().FirstDirection,
				Avatar = fighters[1].Data.AvatarId,
				Aura = fighters[ 1 ].Data.AuraId
			};

			Fighters[0] = playerState;
			Fighters[1] = playerState1;
		}

		/// <summary>
		/// A plain field holder, so each fighter's snapshot copies values out instead of keeping a
		/// reference to the fighter.
		/// </summary>
		public class PlayerDataTmp {
			public string Id;
			public string Nickname;
			public float HealthMax;
			public CharacterType CharacterType;
			public DirectionType DirectionType;
			public int Avatar;
			public int Aura;
		}
	}
}
