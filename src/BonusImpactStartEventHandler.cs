/*
 * On a BonusImpactStartEvent, regenerates the random sequence of the FighterBonusImpact component
 * on the fighter whose ID matches the event's player.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Events;

public class BonusImpactStartEventHandler : GameEventHandlerWrapper
{
		public BonusImpactStartEventHandler (IGameEventHandler childHandler) : base (childHandler)
		{
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as BonusImpactStartEvent;
				var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();
		
				if (e != null && fighters != null) {
						for (int i = 0; i < fighters.Length; i++) {

								if (fighters [i].ID == e.PlayerId) {
										// Fighters whose root lacks this component are skipped,
										// and CreateFightersHandler adds it only to the local
										// profile's fighter, so events for other players change
										// nothing.
										if (fighters [i].Root.HasComponent<FighterBonusImpact> ()) {
												(fighters [i].Root.GetComponent<FighterBonusImpact> ()).GenerateRandomSequence ();
										}
								}
						}
			
				}
		}
}
