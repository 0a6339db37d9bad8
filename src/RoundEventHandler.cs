/*
 * Starts each round from a RoundEvent. Each event advances a counter and plays a sound on
 * alternate rounds. Each listed phase is then copied onto its fighter, and attacking fighters
 * advance their course. The local fighter gets the active point, and every matched fighter's
 * command source is switched to suit its phase. Unless the first tutorial is pending, the round
 * ends by reactivating all command sources and showing the local player's phase.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Events;

public class RoundEventHandler : GameEventHandlerWrapper
{
		private readonly List<FighterView> _fighterViews;
		private RoundEvent _e;
		private         int _index = -1;


		public RoundEventHandler (IGameEventHandler childHandler) : base (childHandler)
		{
		}

		static System.Action ot;
	
		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				if (gameEvent is RoundEvent) {
						// _index starts at -1, so the first event gives 0 and plays sound 75, the
						// second skips it, and the third plays it again.
						++_index;
						if (_index % 2 == 0)
								AnimationSystem.SoundManager.PlayeAllSFX (75);
						_e = gameEvent as RoundEvent;
						Read (_e, gameData);
				}
		}

		private void Read (RoundEvent e, IGameData gameData)
		{
				// This stays NONE when the event has no phase for the local profile, and ShowPhase
				// then receives NONE.
				var phaseType = PhaseType.NONE;

				if (e != null && e.Phases != null && e.Phases.Length > 0) {
						var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();

						for (int i = 0; i < e.Phases.Length; i++) {
								RoundEvent.FighterPhase fPhase = e.Phases [i];		

								if (fPhase != null && Game.Profile.Data.Id == fPhase.FightertId) {
										phaseType = fPhase.Type;
								}
			
								if (fPhase != null) {
										for (int j = 0; j < fighters.Length; j++) {
												if (fighters [j].ID == fPhase.FightertId) {
														fighters [j].GetComponent<FighterPhase> ().PhaseType = fPhase.Type;
							
														if (fPhase.Type == PhaseType.ATACK) {
																if (fighters [j].HasComponent<FighterCourse> ()) {
																		FighterCourse course = fighters [j].GetComponent<FighterCourse> ();
																		course.Next ();
																}

														}

														if (fPhase.FightertId == Game.Profile.Data.Id) {
																FighterActivePoint.I.SetFighter (fighters [j]);
	
																// A defence phase hides the active point, skills
																// panel and combo hint panel; other phases leave
																// them as they are.
																if (fPhase.Type == PhaseType.DEFENCE) {
																		FighterActivePoint.I.Hide ();
																		SkillsPanel.I.Hide ();
																		SerialComboHintPanel.I.Hide ();
																}
														}
											
														// The checks run in this order and each match
														// overwrites the last, so on a fighter with several,
														// EmptyFighterCommand beats AiFighterCommand, which
														// beats FighterCommand and AutoFighterCommand.
														AbstractFighterCommand command = null;
														
														if (fighters [j].HasComponent<AutoFighterCommand> ()) {
																command = fighters [j].GetComponent<AutoFighterCommand> ();
														}
														
														if (fighters [j].HasComponent<FighterCommand> ()) {
																command = fighters [j].GetComponent<FighterCommand> ();
														}
														
														if (fighters [j].HasComponent<AiFighterCommand> ()) {
																command = fighters [j].GetComponent<AiFighterCommand> ();
														}

														if (fighters [j].HasComponent<EmptyFighterCommand> ()) {

															command = fighters [j].GetComponent<EmptyFighterCommand> ();
														}

														
														if (command != null) {
																CommandSourceType cst = command.GetCommandSourceTypeByPhaseType (fPhase.Type);
																command.SetCommandSource (CommandSourceManager.I.GetSource (cst));
														}

														// Only the first fighter with the phase's ID is
														// updated.
														break;
												}
										}
								}
						}
						// While tutorial "1" is not done and tutorials are available, phases and
						// command sources are still set, but ShowPhase does not run.
						if (!com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.GeTutorialById ("1").IsDone && com.VelteRel.Games.TribalFight.Tutorials.TutorialsManager.I.IsAvaliable)
								return;

						ShowPhase (phaseType);
				}


		}

		private void ShowPhase (PhaseType phaseType)
		{
				CommandSourceManager.I.ActiveAll ();
				CommandSourceManager.I.ClearBufferAll ();

				CommandSourceManager.I.UnlockAll (0f);
				CameraFollow.IsFocus = true;

				PhaseRenderer.I.Show (phaseType, 0.7f, () => {

				});
				


		}
}
