/*
 * Sets BattleIsStarted in RefereeData each time it runs, without checking the event type; if
 * RefereeData is missing, nothing happens.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;

public class BeginigBattleHandler : GameEventHandlerWrapper
{
		public BeginigBattleHandler (IGameEventHandler childHandler) : base (childHandler)
		{
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var red = (RefereeData)gameData.GetData<RefereeData> ();
		
				if (red != null) {
						red.BattleIsStarted = true;
				}
		}
}
