/*
 * Builds the fighter objects when a CreatPlayersEvent arrives. Each non-null entry becomes a
 * Fighter wrapped in a fixed stack of decorators. The local profile's fighter then also gets the
 * command, serial combo, bonus impact, spell, defence and course layers, while every other fighter
 * gets an EmptyFighterCommand. Each fighter is added to Players, and the full set is then passed
 * to Fighters.I.Init.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.Levels;

public class CreateFightersHandler : GameEventHandlerCore
{
		public CreateFightersHandler () : base ()
		{
		}

		/// <summary>
		/// Nothing is built unless the event is a CreatPlayersEvent and Players exists;
		/// FightingData is optional and only receives the local player's direction.
		/// </summary>
		public override void Handle (IGameEvent gameEvent, IGameData gameData)
		{
				var e = gameEvent as CreatPlayersEvent;
				var players = (Players)gameData.GetData<Players> ();
				var fd = (FightingData)gameData.GetData<FightingData> ();

				if (e != null && players != null) {
						var data = e.Fighters;

						for (int i = 0; i < data.Length; i++) {
								if (data [i] != null) {
										
										Character tmpCharacter = Team.I.GetCrewman (data [i].CharacterType).Clone ();

										tmpCharacter.SetAvatarIndex (data [i].Avatar);
										tmpCharacter.SetAuraIndex (data [i].Aura);


										// The fighter data uses the entry's nickname and the
										// roster character's Clone overload, which takes
										// LevelsConfig's level number 0 for that character type
										// plus the entry's avatar and aura.
										IFighter fighter = new Fighter (data [i].Id, new FighterData (data [i].Nickname, Team.I.GetCrewman (data [i].CharacterType).Clone (LevelsConfig.I.GetLevelsFor (data [i].CharacterType).GetLevelByNumber (0), data [i].Avatar, data [i].Aura)));

										// Each line wraps the fighter built so far, so the object
										// stored in Players is the last wrapper applied; ID and
										// Data are still read through the wrappers, as the ID
										// check below relies on.
										fighter = new FighterPhase (fighter);
										fighter = new FighterDirection (data [i].DirectionType, fighter);
										fighter = new FighterModifiers (new FighterModifiersData (), fighter);
										fighter = new FighterRage (GetAccumulationCondition (), fighter);
										fighter = new FighterCheckPoint (fighter);
										fighter = new FighterImprovement (fighter, data [i].Avatar, AuraConfig.I [data [i].CharacterType] [data [i].Aura]);
										// The fighter views read the combo element being played.
										fighter = new ComboAbility (fighter);

										if (fighter.ID == Game.Profile.Data.Id) {
												fighter = new FighterCommand (new SendCommand (GameController.I.SendCommand), 
											new BufferCombo (fighter), fighter);			
												
												fighter = new FighterSerialComboClient (4f, fighter, CombosCollection.I.GetCombos (fighter.Data.CharacterType));
												fighter = new FighterBonusImpact (fighter);
												fighter = new FighterSpell (fighter);
												fighter = new FighterDefence (5f, fighter);
												fighter = new FighterCourse (CourseConfig.I.GetCourses (), fighter);

										} else {
												fighter = new EmptyFighterCommand (fighter);
											
										}
									
										if (fd != null && data [i].Id == Game.Profile.Data.Id) {
												fd.MyDirection = data [i].DirectionType;
										}
										players.AddPlayer (fighter);
								}
						}
						// The fighter views find the fighters through Fighters, as in the local pipelines.
						Fighters.I.Init (players.ToArray<IFighter> ());
				}
		}

		/// <summary>
		/// Builds a new rage accumulation chain on each call, so every fighter gets its own:
		/// RACCore wrapped by RACDamage, then RACHit, then RACHitToBlock, which is the object
		/// returned.
		/// </summary>
		private IRageAccumulationCondition GetAccumulationCondition ()
		{
				IRageAccumulationCondition rac = new RACCore ();
				rac = new RACDamage (rac);
				rac = new RACHit (rac);
				rac = new RACHitToBlock (rac);

				return rac;
		}

}
