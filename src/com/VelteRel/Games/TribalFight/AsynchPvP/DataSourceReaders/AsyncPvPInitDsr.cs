/*
 * Turns an init reply into the fight's opponent. ReadCore parses the opponent's character type and
 * passes it with the opponent's level to GetAiLevel, which looks up an AI difficulty in a per-type
 * table. It then builds the Opponent with that level and copies the opponent's silver and the bet.
 * This reader derives from DataSourceReaderCore and has no child reader.
 */
using System;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;
using com.VelteRel.Games.TribalFight.Ladder;

namespace com.VelteRel.Games.TribalFight.AsynchPvP.DataSourceReaders
{
	public class AsyncPvPInitDsr : DataSourceReaderCore
	{
		#region Constructors

		public AsyncPvPInitDsr() : base(typeof(AsynchPvPInitResults))
		{
		}

		#endregion

		#region DataSourceReaderCore' implementation

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			AsynchPvPData pvpData = data as AsynchPvPData;
			AsynchPvPInitResults init = source as AsynchPvPInitResults;

			if (pvpData != null && init != null)
			{
				pvpData.FightId = init.FightId;

				// The type string must match a CharacterType name exactly; an unknown or empty
				// name throws.
				CharacterType opponentType = (CharacterType) Enum.Parse(typeof(CharacterType), init.Opponent.CharacterType);
				int ailevel = (int) GetAiLevel(opponentType, init.Opponent.Level);

				// The first Opponent argument is an empty string. The bet is taken from the
				// reply's top level, not from the opponent object.
				pvpData.Opponent = new Opponent("", init.Opponent.Nickname, opponentType,
					new AIOpponent(ailevel, 10), init.Opponent.AvatarId, init.Opponent.AuraId, init.Opponent.Rating, init.Opponent.HasScroll);

				pvpData.Opponent.Silver = init.Opponent.Silver;
				pvpData.Opponent.Bet = init.Bet;
			}
		}

		#endregion

		/// <summary>
		/// The thresholds differ per group of types. For example, a Kangaroo is Medium at level 4
		/// and Nightmare at level 6, and a Monkey is Hard at level 3. A Wolf at any level except 1
		/// or 2, a Monkey or Bat-group character below level 1, and any type not listed all fall
		/// through to Easy.
		/// </summary>
		private AiLevel GetAiLevel(CharacterType characterType, int level)
		{
			//Bull, TigerBlue, Panda, Pantera
			if (characterType == CharacterType.Bull || characterType == CharacterType.TigerBlue ||
			    characterType == CharacterType.Panda || characterType == CharacterType.Pantera)
			{
				if (level < 3)
				{
					return AiLevel.Easy;
				}

				if (level < 5)
				{
					return AiLevel.Medium;
				}

				if (level < 7)
				{
					return AiLevel.Hard;
				}

				// Together with the checks above, this covers every int, so this group never
				// reaches the final Easy.
				if (level >= 7)
				{
					return AiLevel.Nightmare;
				}
			}

			//Kangaroo
			if (characterType == CharacterType.Kangaroo)
			{
				if (level == 1)
				{
					return AiLevel.Easy;
				}

				if (level < 5)
				{
					return AiLevel.Medium;
				}

				if (level < 6)
				{
					return AiLevel.Hard;
				}

				if (level >= 6)
				{
					return AiLevel.Nightmare;
				}
			}

			//Monkey
			if (characterType == CharacterType.Monkey)
			{
				if (level == 1)
				{
					return AiLevel.Easy;
				}

				if (level == 2)
				{
					return AiLevel.Medium;
				}

				if (level == 3)
				{
					return AiLevel.Hard;
				}

				if (level >= 4)
				{
					return AiLevel.Nightmare;
				}
			}

			//Wolf
			if (characterType == CharacterType.Wolf)
			{
				if (level == 1)
				{
					return AiLevel.Easy;
				}

				if (level == 2)
				{
					return AiLevel.Hard;
				}
			}

			//Bat, Dragon, DragonRed, Bear
			if (characterType == CharacterType.Bat || characterType == CharacterType.Dragon ||
			    characterType == CharacterType.DragonRed || characterType == CharacterType.Bear)
			{
				if (level == 1)
				{
					return AiLevel.Medium;
				}

				if (level >= 2)
				{
					return AiLevel.Nightmare;
				}
			}


			return AiLevel.Easy;
		}
	}
}
