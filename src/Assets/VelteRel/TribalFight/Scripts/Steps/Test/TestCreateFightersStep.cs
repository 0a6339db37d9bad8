/*
 * Builds the two fighters of a test match and registers them with Players and the Fighters
 * singleton. Each fighter starts as a plain Fighter and is wrapped layer by layer. Every
 * assignment replaces the variable with the new outer layer, so components are later found through
 * Root.GetComponent. The two FighterMove layers and the two FighterOpponent layers point at each
 * other, which forces an order: the player stack is built first, the opponent is built against it,
 * and only then are the player's back-links added. All of this happens in Start, which then
 * finishes the step at once.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Commands;

namespace Assets.VelteRel.TribalFight.Scripts.Steps.Test
{
    /// <summary>
    /// Builds a fixed test match: the player as TigerBlue on the right, driven by touch, against a
    /// Bull clone on the left.
    /// </summary>
    public class TestCreateFightersStep : GameStep
    {
        private const int Health = 500;
        
        public TestCreateFightersStep(IGameData gameData)
            : base(gameData)
        {
        }

        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players)GameData.GetData<Players>();
            if (players != null)
            {
                CharacterType selfCharacter = CharacterType.TigerBlue;
                CharacterType petCharacter = CharacterType.Bull;
                Combo[] selfCombos = CombosCollection.I.GetCombos(selfCharacter);
                Character selfCharacterData = Team.I.GetCrewman(selfCharacter);
                // Passes each index back to its own setter, so the crewman keeps its current
                // avatar and aura values.
                selfCharacterData.SetAvatarIndex(selfCharacterData.AvatarIndex);
                selfCharacterData.SetAuraIndex(selfCharacterData.AuraIndex);
                // The player's fighter id is the profile Id, the same value the result steps
                // compare with the referee's WinnerId.
                IFighter self = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, selfCharacterData));
                // Each wrapper takes the previous fighter, so the stacking order decides the
                // layering. Root reaches the innermost fighter.
                self = new FighterPhase(self);
                self = new FighterFreezer(self);
                self = new FighterDirection(DirectionType.R, self);
                // Sends through GameController.I.SendCommand. The command source is attached only
                // after this layer exists, because the lookup below needs it in the stack.
                self = new FighterCommand(GameController.I.SendCommand, null, self);
                
                // A fresh TouchCommandSource is made per match, and only the player is given one.
                TouchCommandSource touchCommandSource = new TouchCommandSource();

                touchCommandSource.Activate();
                // The touch source is activated and unlocked before it is attached, so input is
                // live from the start.
                touchCommandSource.Unlock();

                // Looks up FighterCommand from Root, so the call reaches that layer wherever it
                // sits in the stack.
                self.Root.GetComponent<FighterCommand>().SetCommandSource(touchCommandSource);

                self = new FighterCheckPoint(self);
                self = new FighterBonusImpact(self);
                self = new FighterSpellImpact(self);
                // The player gets every combo CombosCollection holds for TigerBlue.
                self = new FighterSimpleImpact(self, selfCombos);
                self = new FighterStrongImpact(10, self);
                self = new FighterDefence(5, self);
                self = new FighterMove(self);
                self = new FighterFeint(5, self);
                // Auraes is indexed by AuraIndex, and an index outside the array throws here.
                self = new FighterImprovement(self, selfCharacterData.AvatarIndex, selfCharacterData.Auraes[selfCharacterData.AuraIndex]);

                self = new Biff(self);
                self = new WeakPunch(self);
                self = new Breaker(10, self);
                self = new Throw(self);
                self = new Defence(self);
                self = new Fireball(self, false);
                self = new CompositeStrike1(self);
                self = new CompositeStrike2(self);
                self = new CompositeStrike3(self);
                self = new CompositeStrike4(self);
                self = new ComboAbility(self);
                self = new Move(self);
                self = new Locker(self);
                self = new Statistics(self);
                self = new TriggerController(self);
                self = new ImpactHistory(self);
                self = new ActionAutomat(self);

                // Uses a clone at level 0 so the shared crewman data is left untouched.
                Character petCharacterData = Team.I.GetCrewman(petCharacter).Clone(LevelsConfig.I.GetLevelsFor(petCharacter).GetLevelByNumber(0), 1, 1);
                // The opponent's id is a fresh GUID, and its display name is the character type as
                // text.
                IFighter opponent = new Fighter(Guid.NewGuid().ToString(), new FighterData(petCharacterData.Type.ToString(), petCharacterData));
                // Unlike the player, this stack has no FighterFreezer, FighterCommand or
                // FighterBonusImpact layer and gets no command source.
                opponent = new FighterPhase(opponent);
                opponent = new FighterDirection(DirectionType.L, opponent);
                opponent = new FighterCheckPoint(opponent);
                opponent = new FighterSpellImpact(opponent);
                // Combos are chosen by reading CharacterType through the partly built stack, which
                // gives Bull here.
                opponent = new FighterSimpleImpact(opponent, CombosCollection.I.GetCombos(opponent.Data.CharacterType));
                opponent = new FighterStrongImpact(10, opponent);
                opponent = new FighterDefence(5, opponent);
                // The opponent's movement is linked to the player's, and the reverse link is set
                // once the opponent is built.
                opponent = new FighterMove(opponent, self.Root.GetComponent<FighterMove>());
                opponent = new FighterFeint(5, opponent);
                // Receives the player stack as it stands now, without the player's own
                // FighterOpponent layer, which is added further down.
                opponent = new FighterOpponent(self, opponent);
                opponent = new FighterImprovement(opponent, petCharacterData.AvatarIndex, petCharacterData.Auraes[petCharacterData.AuraIndex]);

                opponent = new Biff(opponent);
                opponent = new WeakPunch(opponent);
                opponent = new Breaker(10, opponent);
                opponent = new Throw(opponent);
                opponent = new Defence(opponent);
                opponent = new Fireball(opponent, false);
                opponent = new CompositeStrike1(opponent);
                opponent = new CompositeStrike2(opponent);
                opponent = new CompositeStrike3(opponent);
                opponent = new CompositeStrike4(opponent);
                opponent = new ComboAbility(opponent);
                opponent = new Move(opponent);
                opponent = new Locker(opponent);
                opponent = new Statistics(opponent);
                opponent = new TriggerController(opponent);
                opponent = new ImpactHistory(opponent);
                opponent = new ActionAutomat(opponent);

                // Completes the two-way movement link, so each FighterMove now refers to the
                // other.
                self.Root.GetComponent<FighterMove>().SetOpponent(opponent.Root.GetComponent<FighterMove>());

                // FighterOpponent wraps the player last, because it needs the fully built
                // opponent.
                self = new FighterOpponent(opponent, self);

                // Slot order matters: other steps read the player at index 0 and the opponent at
                // index 1.
                players.AddPlayer(self);
                players.AddPlayer(opponent);

                // Fighters receives the same order as Players, with the player first.
                Fighters.I.Init(new[] { self, opponent });
            }

            // Finishes even when Players is missing, so the phase never stalls.
            base.OnFinished();
        }

        /// <summary>
        /// Returns a RACCore condition wrapped in RACDamage, and each call builds a new pair.
        /// </summary>
        private IRageAccumulationCondition GetAccumulationCondition()
        {
            IRageAccumulationCondition condition = new RACCore();
            condition = new RACDamage(condition);
            return condition;
        }

        /// <summary>
        /// Empty, because the step does all its work in Start.
        /// </summary>
        public override void Update(float value = 0)
        {
        }

        public override string StepId
        {
            // Shares this id with InitTutorialStep and TutorailCreateFightersStep.
            get { return "CreateFightersStep"; }
        }
    }
}
