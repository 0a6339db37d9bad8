/*
 * Reuses the init progress shape unchanged under the finish-battle namespace.
 */
using com.VelteRel.Games.TribalFight.Single.Web.SingleProgress;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Single.Web.SingleFinishBattle
{
    class DSSingleProgress : SingleProgress.DSSingleProgress
    {
    }
}
