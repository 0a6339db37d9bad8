/*
 * On a BattleFinishedEvent with a winner ID, stops camera focus, resets every fighter's phase to
 * NONE and marks RefereeData finished. It then fills a new BattleResultData with whether the local
 * profile won and the nicknames of the winner and the loser.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Matching.Data;

public class FinishBattleHandler : GameEventHandlerWrapper
{
		public FinishBattleHandler (IGameEventHandler childHandler) : base (childHandler)
		{
		}

		protected override void OwnHandle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as BattleFinishedEvent;
				var red = (RefereeData)gameData.GetData<RefereeData> ();
				var fighters = ((Players)gameData.GetData<Players> ()).ToArray<IFighter> ();
		
				if (e != null && red	!= null && fighters != null && e.Winned != null) {
						CameraFollow.IsFocus = false;                   

						for (int i = 0; i < fighters.Length; i++) {	
								fighters [i].GetComponent<FighterPhase> ().PhaseType = PhaseType.NONE;
						}
			
						red.IsFinished = true; 
						red.BattleResult = new BattleResultData ();
						red.BattleResult.WinnersStatus = e.Winned == Game.Profile.Data.Id;
						// Names come from the fighters whose IDs match Winned and Loose; if none
						// matches, that name keeps BattleResultData's default.
						for (int i = 0; i < fighters.Length; i++) {

								if (fighters [i].ID == e.Loose) {	
										red.BattleResult.LoserName = fighters [i].Data.Nickname;
								} 

								if (fighters [i].ID == e.Winned) {	
										red.BattleResult.WinnerName = fighters [i].Data.Nickname;
								}
						}
			
				}
		}
}
