/*
 * Applies a finish-battle response to SingleData. It closes the battle by clearing BattleId,
 * rebuilds Award from the award and lose sections, and replaces Progress when the response
 * includes one. It acts only when data is SingleData and the source is SingleFinishBattleResults.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle;

namespace com.VelteRel.Games.TribalFight.Single.DataSourceReaders
{
    public class SingleFinishBattleDsr : DataSourceReaderWrapper
    {
        public SingleFinishBattleDsr(IDataSourceReader child) : base(child, typeof (SingleFinishBattleResults))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var singleData = data as SingleData;
            var singleFinishBattle = source as SingleFinishBattleResults;

            if (singleData != null && singleFinishBattle != null)
            {
                // Clearing BattleId makes HasBattle false and lets a new start request through.
                singleData.BattleId = null;
                singleData.Award = new Award();
                if (singleFinishBattle.Award != null)
                {
                    singleData.Award.Silver = singleFinishBattle.Award.Silver;
                    singleData.Award.Experience = singleFinishBattle.Award.Experience;
                    if (!string.IsNullOrEmpty(singleFinishBattle.Award.Character))
                    {
                        // Enum.Parse matches the name case-sensitively; a null or empty name
                        // leaves the Award's default character.
                        singleData.Award.Character = (CharacterType)Enum.Parse(typeof(CharacterType), singleFinishBattle.Award.Character);
                    }
                }

                if (singleFinishBattle.Lose != null)
                {
                    // This runs after the award section, so lose experience wins: award 30
                    // followed by lose 10 leaves 10.
                    singleData.Award.Experience = singleFinishBattle.Lose.Experience;
                }

                // When the response has no progress, the previous Progress stays.
                if (singleFinishBattle.Progress != null)
                {
                    singleData.Progress = new SingleProgressData(singleFinishBattle.Progress.Chapter, singleFinishBattle.Progress.Ladder,
                        singleFinishBattle.Progress.Place,
                        singleFinishBattle.Progress.TryRemaining);
                }
            }
        }
    }
}
