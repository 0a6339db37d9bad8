/*
 * Builds the tutorial match's two fighters, registers them with Players and Fighters, and finishes
 * the step inside Start. The player is the selected character with its experience reset to zero
 * and a single combo. The opponent is a level 0 Wolf clone with an Ai layer on the outside and
 * half its maximum health. Both stacks carry a FighterRage layer, each fed by its own condition
 * chain from GetAccumulationCondition. The movement and FighterOpponent links follow the same
 * order as the test setup: player first, opponent built against it, then the player's back-links.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Levels;

/// <summary>
/// Tutorial match: the selected character, with one combo and its experience reset, against a level
/// 0 Wolf driven by AI.
/// </summary>
public class TutorailCreateFightersStep : GameStep
{
    public TutorailCreateFightersStep(IGameData gameData)
        : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        Players players = (Players)GameData.GetData<Players>();
        if (players != null)
        {
            // Index 4 assumes the character has at least five combos, or this throws.
            Combo selfCombo = CombosCollection.I.GetCombos(CharactersFactory.SelectedType)[4];
            // The player is the shared crewman itself, not a clone, so the setters below change
            // the stored character.
            Character selfCharacter = Team.I.GetCrewman(CharactersFactory.SelectedType);
            selfCharacter.SetAvatarIndex(selfCharacter.AvatarIndex);
            selfCharacter.SetAuraIndex(selfCharacter.AuraIndex);
            // Experience goes back to zero before every tutorial match.
            selfCharacter.SetExperience(0f);
            IFighter self = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, selfCharacter));
            // No FighterCommand layer or command source is added to the player in this stack.
            self = new FighterPhase(self);
            self = new FighterFreezer(self);
            self = new FighterDirection(DirectionType.R, self);
            // Each call to GetAccumulationCondition makes a new chain, so the player and the
            // opponent never share one condition object.
            self = new FighterRage(GetAccumulationCondition(), self);
            self = new FighterCheckPoint(self);
            self = new FighterBonusImpact(self);
            self = new FighterSpellImpact(self);
            // The player's impacts are limited to the single combo taken above.
            self = new FighterSimpleImpact(self, new[] { selfCombo });
            self = new FighterStrongImpact(10, self);
            self = new FighterDefence(5, self);
            self = new FighterMove(self);
            self = new FighterFeint(5, self);
            // Auraes is read at AuraIndex, so that index must lie inside the array.
            self = new FighterImprovement(self, selfCharacter.AvatarIndex, selfCharacter.Auraes[selfCharacter.AuraIndex]);
            self = new Biff(self);
            self = new WeakPunch(self);
            self = new Breaker(10, self);
            self = new Throw(self);
            self = new Defence(self);
            // Only the player's Fireball gets true; the opponent's is built with false.
            self = new Fireball(self, true);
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

            // The clone arguments differ from the test step's (1, 0 here instead of 1, 1).
            Character opponentCharacter = Team.I.GetCrewman(CharacterType.Wolf).Clone(LevelsConfig.I.GetLevelsFor(CharacterType.Wolf).GetLevelByNumber(0), 1, 0);

            // The id is a new GUID, and the display name is the Wolf type as text.
            IFighter opponent = new Fighter(Guid.NewGuid().ToString(), new FighterData(opponentCharacter.Type.ToString(), opponentCharacter));
            opponent = new FighterPhase(opponent);
            opponent = new FighterDirection(DirectionType.L, opponent);
            opponent = new FighterRage(GetAccumulationCondition(), opponent);
            opponent = new FighterCheckPoint(opponent);
            opponent = new FighterSpellImpact(opponent);
            // Reads the type back through the stack, which gives Wolf, and passes all of its
            // combos.
            opponent = new FighterSimpleImpact(opponent, CombosCollection.I.GetCombos(opponent.Data.CharacterType));
            opponent = new FighterStrongImpact(10, opponent);
            opponent = new FighterDefence(5, opponent);
            // Links the opponent's movement to the player's, and the reverse link is set once the
            // opponent is complete.
            opponent = new FighterMove(opponent, self.Root.GetComponent<FighterMove>());
            opponent = new FighterFeint(5, opponent);
            // Receives the player stack as it stands, before the player's own FighterOpponent
            // layer is added.
            opponent = new FighterOpponent(self, opponent);
            opponent = new FighterImprovement(opponent, opponentCharacter.AvatarIndex,
                opponentCharacter.Auraes[opponentCharacter.AuraIndex]);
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
            // The AI wrapper goes on last, after every ability, so it sits outermost in the stack.
            opponent = new Ai(AiLevel.First, opponent);
            // Halves the opponent's maximum health, for example 500 becomes 250. Current health is
            // not changed here.
            opponent.Data.HealthMax -= opponent.Data.HealthMax * 0.5f;
            // Sets the back-link from the player's FighterMove to the opponent's, after the Ai
            // layer and the health change.
            self.Root.GetComponent<FighterMove>().SetOpponent(opponent.Root.GetComponent<FighterMove>());

            // Wrapped last, as in the test step, and added first so the player stays at index 0.
            self = new FighterOpponent(opponent, self);

            players.AddPlayer(self);
            players.AddPlayer(opponent);

            // Uses the same order as Players, with the player at index 0.
            Fighters.I.Init(new[] { self, opponent });
        }

        // Finishes whether or not Players was present.
        base.OnFinished();
    }

    /// <summary>
    /// Builds RACCore wrapped in RACDamage, the same chain as the test step's helper.
    /// </summary>
    private com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition GetAccumulationCondition()
    {
        com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition condition = new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACCore();
        condition = new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACDamage(condition);
        return condition;
    }

    /// <summary>
    /// Empty, because all setup happens in Start.
    /// </summary>
    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        // Uses the same id as the test fighter step and InitTutorialStep.
        get { return "CreateFightersStep"; }
    }
}
