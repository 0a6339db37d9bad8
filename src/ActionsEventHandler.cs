/*
 * Applies a batch of action events in order. For each non-null action it finds the acting fighter
 * by ID and interrupts that fighter's serial combo when a hit lands during its attack phase.
 * Outside ONLINE, WAR and MOMENT modes it also copies health, checkpoint and action from the event
 * onto the fighter. It then passes the action to the matching fighter view, if one was found.
 */
using System;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Impacts;
using com.VelteRel.Games.TribalFight.Events;

public class ActionsEventHandler : GameEventHandlerWrapper
{
		private readonly List<FighterView> _fighterViews;

		public ActionsEventHandler (IGameEventHandler childHandler, List<FighterView> fighterViews) : base (childHandler)
		{
				_fighterViews = fighterViews;
				if (_fighterViews == null)
						throw new ArgumentNullException ("_fighterViews");
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as ActionsEvent;
			
				// A null or empty batch does nothing, and Players is fetched once for the whole
				// batch.
				if (e != null && e.Actions != null && e.Actions.Length > 0) {
						var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();
						for (int j = 0; j < e.Actions.Length; j++) {
								ActionEvent action = e.Actions [j];
								if (action != null) {
										var fv = _fighterViews.Find (c => c.Parameter.Id == action.PlayerId);
										for (int i = 0; i < fighters.Length; i++) {
												if (fighters [i].ID == action.PlayerId) {
														// The combo is interrupted only when all three hold:
														// the fighter is attacking, ImpactsConfig counts the
														// action as a hit, and the fighter's root has a
														// FighterSerialComboClient.
														if (fighters [i].GetComponent<FighterPhase> ().PhaseType == PhaseType.ATACK && ImpactsConfig.I.IsHit (action.Action) && fighters [i].Root.HasComponent<FighterSerialComboClient> ()) {
																fighters [i].Root.GetComponent<FighterSerialComboClient> ().Interrupt ();
														}
														if (GameController.Mode != GameMode.ONLINE && GameController.Mode != GameMode.WAR && GameController.Mode != GameMode.MOMENT) {
																fighters [i].Data.Health = action.GetAttribute<float> (AttributesType.DAMAGE);
																fighters [i].GetComponent<FighterCheckPoint> ().CheckPoint = action.GetAttribute<float> (AttributesType.CHECK_POINT);
																fighters [i].Action = action.Action;

								
														}

														// Only the first fighter with a matching ID is
														// handled; the view is still told even when the mode
														// skips the state copy.
														break;
												}
								
										}
					
										if (fv) {
												fv.ReadActionEvent (action);
								
										}
								}
						}
				}

				gameEvent = null;
		}

}
