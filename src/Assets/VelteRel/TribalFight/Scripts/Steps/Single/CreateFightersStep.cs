/*
 * Builds the two fighters for a single-player ladder fight and adds them to the battle's Players
 * data. Each fighter starts as a Fighter with an id and FighterData. It is then reassigned through
 * a long series of wrappers, each built around the previous IFighter, so the variable ends up
 * holding the outermost layer. The human fighter faces left and takes commands through
 * FighterCommand. The opponent faces right, uses a cloned roster character and is driven by the
 * ladder step's Opponent.Ai through AiFighterCommand. Once both exist, their FighterMove
 * components are linked and both are registered with Players and Fighters.I.
 */
using System;

using UnityEngine;

using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Courses;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Modifiers;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Ladder;

namespace Assets.VelteRel.TribalFight.Scripts.Steps.Single
{
    /// <summary>
    /// A game step that does all its work in Start and reports completion at once; Update does
    /// nothing.
    /// </summary>
    public class CreateFightersStep : GameStep
    {
        public CreateFightersStep(IGameData gameData) : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players)GameData.GetData<Players>();
            // With no Players data nothing is built, but OnFinished below still runs, so the step
            // still completes.
            if (players != null)
            {
                // create player data
                // create fighter by data
                Character pc = Team.I[CharactersFactory.SelectedType];
				// The human fighter's id is the profile Id, and CreateBattleResultStep compares
				// RefereeData.WinnerId against this same value to decide a win.
				IFighter player = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, pc));
                player = new FighterPhase(player);
                player = new FighterDirection(DirectionType.Left, player);
                player = new FighterModifiers(new FighterModifiersData(), player);
                // BufferCombo receives player as wrapped so far, through FighterModifiers, because
                // the argument is evaluated before player is reassigned.
                player = new FighterCommand(new SendCommand(GameController.I.SendCommand),
                                            new BufferCombo(player),
                                            player);
                player = new FighterRage(GetAccumulationCondition(), player);
                player = new FighterCheckPoint(player);
                // player.Data.CharacterType is read from the current layer before reassignment and
                // selects the combo list. The combo timeout comes from the current ladder
                // settings, so ProgressOfCurrentlyCharacter must already be set.
                player = new FighterSerialComboClient(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlySettings.TimeOutCombo,
                                                player,
                                                CombosCollection.I.GetCombos(player.Data.CharacterType));
                player = new FighterBonusImpact(player);
                player = new FighterSpell(player);
                player = new FighterDefence(5, player);
                player = new FighterCourse(CourseConfig.I.GetCourses(), player);
                // Avatar and aura come from the selected roster character's own AvatarIndex and
                // AuraIndex.
                player = new FighterImprovement(player, pc.AvatarIndex, pc.Auraes[pc.AuraIndex]);

                // Action layers go on after the fighter-state layers, in the same sequence for the
                // human and AI stacks.
                player = new Biff(player);
                player = new WeakPunch(player);
                player = new Breaker(10, player);
                player = new Throw(player);
                player = new Defence(player);
                player = new Fireball(player);
                player = new CompositeStrike1(player);
                player = new CompositeStrike2(player);
                player = new CompositeStrike3(player);
                player = new CompositeStrike4(player);
                player = new ComboAbility(player);

                player = new Move(player);
                player = new Locker(player);
                player = new Statistics(player);
                player = new TriggerController(player);
                player = new ImpactHistory(player);
                player = new ActionAutomat(player);

                // create ai data
                Opponent opp = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent;
                // The ladder step's avatar and aura are applied to the Clone() result rather than
                // to the entry Team.I returns.
                Character oc = Team.I.GetCrewman(opp.Character).Clone();
                oc.SetAvatarIndex(opp.AvatarId);
                oc.SetAuraIndex(opp.AuraId);

                // The AI id is a new GUID string for each fight, and its display name is the
                // opponent's character type as text.
                IFighter ai = new Fighter(Guid.NewGuid().ToString(), new FighterData(opp.Character.ToString(), oc));
                ai = new FighterPhase(ai);
                ai = new FighterDirection(DirectionType.Right, ai);
                ai = new FighterModifiers(new FighterModifiersData(), ai);
                ai = new AiFighterCommand(opp.Ai, sendEvent, new SendCommand(GameController.I.SendCommand), ai);
                ai = new FighterRage(GetAccumulationCondition(), ai);
                ai = new FighterCheckPoint(ai);
                ai = new FighterSerialComboClient(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlySettings.TimeOutCombo,
                                            ai,
                                            CombosCollection.I.GetCombos(ai.Data.CharacterType));
                // Unlike the human stack, FighterCourse is wrapped before FighterDefence here, and
                // no FighterBonusImpact or FighterSpell layer is added.
                ai = new FighterCourse(CourseConfig.I.GetCourses(), ai);
                ai = new FighterDefence(5, ai);
                ai = new FighterImprovement(ai, opp.AvatarId, oc.Auraes[oc.AuraIndex]);

                ai = new Biff(ai);
                ai = new WeakPunch(ai);
                ai = new Breaker(10, ai);
                ai = new Throw(ai);
                ai = new Defence(ai);
                ai = new Fireball(ai);
                ai = new CompositeStrike1(ai);
                ai = new CompositeStrike2(ai);
                ai = new CompositeStrike3(ai);
                ai = new CompositeStrike4(ai);
                ai = new ComboAbility(ai);

                ai = new Move(ai);
                ai = new Locker(ai);
                ai = new Statistics(ai);
                ai = new TriggerController(ai);
                ai = new ImpactHistory(ai);
                ai = new ActionAutomat(ai);

                // The FighterMove link needs ai fully built first. The player gets the
                // FighterOpponent layer only after this, and ai is not given one.
                player.Root.GetComponent<FighterMove>().SetOpponent(ai.Root.GetComponent<FighterMove>());
                player = new FighterOpponent(ai, player);

                // create players
                players.AddPlayer(player);
                players.AddPlayer(ai);
                // Fighters.I receives the human fighter first, then the AI.
                Fighters.I.Init(new[] {player, ai});
            }
			base.OnFinished();
        }
		/// <summary>
		/// Builds a fresh RACDamage around a RACCore on each call, so the two fighters do not share
		/// one condition object.
		/// </summary>
		private IRageAccumulationCondition GetAccumulationCondition()
		{
			IRageAccumulationCondition rac = new RACCore();
            rac = new RACDamage(rac);
			return rac;
		}
		public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            get { return "CreateFightersStep"; }
        }
    }
}
