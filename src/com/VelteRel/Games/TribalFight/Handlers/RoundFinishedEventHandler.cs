/*
 * Handles a round-finished event as a wrapper around a child handler. When the event has that type
 * and the players can be read, it ends the current round through Round.FinishCurrentlyRound.
 */
using System.Linq;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight.Handlers
{
	public class RoundFinishedEventHandler : GameEventHandlerWrapper
	{
		public RoundFinishedEventHandler(IGameEventHandler childHandler) : base(childHandler)
		{
		}

		protected override void OwnHandle(IGameEvent gameEvent, IGameData gameData)
		{
			RoundFinishedEvent roundEvent = gameEvent as RoundFinishedEvent;
			IFighter[] fighters = ((Players)gameData.GetData<Players>()).ToArray<IFighter>();

			// Any other event type makes this handler's own step a no-op.
			if (roundEvent == null || fighters == null)
			{
				return;
			}

			Round.FinishCurrentlyRound();
		}
	}
}
