/*
 * Wrapping handler that turns a WinEvent into a forced victory on the referee data, recording the
 * winner and loser among the first two fighters.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.Handlers
{
    public class WinEventHandler : GameEventHandlerWrapper
    {
        public WinEventHandler(IGameEventHandler childHandler) : base(childHandler)
        {

        }

        protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
        {
            WinEvent e = gameEvent as WinEvent;
            IFighter[] players = ((Players)gameData.GetData<Players>()).ToArray<IFighter>();
            RefereeData referee = (RefereeData)gameData.GetData<RefereeData>();
            if (e != null && players != null && referee != null)
            {
                // Marks the outcome as forced rather than decided in the fight.
                referee.IsForcedVictory = true;
                // If the sender is players[0], the winner is players[0] and the loser is
                // players[1]. If the sender is players[1], the roles swap.
                referee.WinnerId = players[0].ID == e.PlayerId ? players[0].ID : players[1].ID;
                referee.LosserId = players[1].ID == e.PlayerId ? players[0].ID : players[1].ID;
            }
        }
    }
}
