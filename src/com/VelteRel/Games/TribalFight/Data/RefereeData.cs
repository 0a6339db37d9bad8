/*
 * Match outcome state stored alongside the game data: start, finish and forced-victory flags,
 * winner and loser ids, and the battle result, all publicly settable.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Matching.Data;

namespace com.VelteRel.Games.TribalFight.Data
{
	public class RefereeData : GameDataWrapper
	{
		public BattleResultData BattleResult { get; set;}
		public bool IsFinished = false;
		public bool BattleIsStarted = false;
		public bool IsForcedVictory = false;
		public string WinnerId;
		public string LosserId;

		public RefereeData ( IGameData gameData )
			: base ( gameData )
		{}
	}
}
