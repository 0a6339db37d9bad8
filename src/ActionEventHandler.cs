/*
 * Applies one server action event to the fighters. Each fighter whose ID matches the event's
 * player has its health replaced by the event's DAMAGE attribute, and the matching fighter view is
 * looked up in the list given at construction.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Events;

public class ActionEventHandler : GameEventHandlerWrapper
{
		private readonly List<FighterView> _fighterViews;

		/// <summary>
		/// The caller's list is stored as is, so views the caller adds later are still found; a
		/// null list throws.
		/// </summary>
		public ActionEventHandler (IGameEventHandler childHandler, List<FighterView> fighterViews) : base (childHandler)
		{
				_fighterViews = fighterViews;
				if (_fighterViews == null)
						throw new ArgumentNullException ("_fighterViews");
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as ActionEvent;
				if (e != null) {
						FighterView fighterView = _fighterViews.Find (c => c.Parameter.Id == e.PlayerId);
						var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();
			
						for (int i = 0; i < fighters.Length; i++) {
								if (fighters [i].ID == e.PlayerId) {
										// The value is assigned, not subtracted, so DAMAGE carries
										// the resulting health; there is no break, so every
										// fighter with that ID is updated.
										fighters [i].Data.Health = e.GetAttribute<float> (AttributesType.DAMAGE);
								}
						}

						if (fighterView) {
						}
				}
		}
}
