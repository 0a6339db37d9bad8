/*
 * Stores the battle id from a start response in SingleData; SingleDAO requires that id before it
 * sends a finish request. It acts only when data is SingleData and the source is
 * SingleStartBattleResults, and a null or empty id leaves HasBattle false.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Single.Data;
using com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle;
using com.VelteRel.Games.TribalFight.Single.Web.SingleStartBattle;

namespace com.VelteRel.Games.TribalFight.Single.DataSourceReaders
{
    public class SingleStartBattleDsr : DataSourceReaderWrapper
    {
        public SingleStartBattleDsr(IDataSourceReader child) : base(child, typeof(SingleStartBattleResults))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var singleData = data as SingleData;
            var singleFinishBattle = source as SingleStartBattleResults;

            if (singleData != null && singleFinishBattle != null)
            {
                singleData.BattleId = singleFinishBattle.BattleId;
            }
        }
    }
}
