/*
 * Single-mode state shared by the readers: the open battle id, the last battle award and the
 * latest progress.
 */
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight.Single.Data
{
    public class SingleData : IData
    {
        internal string BattleId;
        internal Award Award;

        public SingleProgressData Progress { get; internal set; }
    }
}
