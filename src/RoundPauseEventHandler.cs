/*
 * Handles a RoundPuseEvent between rounds. It stops the round timer, sets every fighter's phase to
 * NONE and clears the buffered commands of fighters that have a FighterCommand. It then hides the
 * combo hint, active point and skills panels and turns off camera focus.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Events;

public class RoundPauseEventHandler : GameEventHandlerWrapper
{
		private readonly List<FighterView> _fighterViews;

		public RoundPauseEventHandler (IGameEventHandler childHandler) : base (childHandler)
		{
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as RoundPuseEvent;
				if (e != null) {
						RoundTimer.I.StopTimer ();
						var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();
				
						foreach (var fighter in fighters) {
								fighter.GetComponent<FighterPhase> ().PhaseType = PhaseType.NONE;
								// CreateFightersHandler gives FighterCommand only to the local
								// profile's fighter, so any other fighter it built just has its
								// phase reset.
								if (fighter.HasComponent<FighterCommand> ())
										fighter.GetComponent<FighterCommand> ().ClearBuffer ();
						}
						
						SerialComboHintPanel.I.Hide ();
						FighterActivePoint.I.Hide ();
						SkillsPanel.I.Hide ();
						CameraFollow.IsFocus = false;
				}
		}
}
