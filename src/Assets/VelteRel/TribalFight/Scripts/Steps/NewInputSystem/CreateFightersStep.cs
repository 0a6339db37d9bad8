/*
 * Builds the local player's fighter and a ladder opponent for a match, registers both with Players
 * and Fighters, and ends the step. Each fighter is a decorator chain: a base Fighter is wrapped
 * one layer after another, so the last assignment is the outermost object handed on. The opponent
 * comes from the current ladder step of the selected character's progress and is driven by an Ai
 * layer instead of touch commands. The chains reference each other through FighterMove and
 * FighterOpponent layers. That fixes the order: the local chain first, the opponent chain second,
 * and the back-links last.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Data.Fighter.Command;
using com.VelteRel.Games.TribalFight.Data.Fighter.NewControl;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using FighterCommand = com.VelteRel.Games.TribalFight.Data.Fighter.NewControl.FighterCommand;
using com.VelteRel.Games.TribalFight.Ladder;
using System;

namespace Assets.VelteRel.TribalFight.Scripts.Steps.NewInputSystem
{
    public class CreateFightersStep : GameStep
    {
        private const int Health = 500;

        public CreateFightersStep(IGameData gameData) : base(gameData)
        {
        }

        /// <summary>
        /// Runs synchronously and always calls OnFinished at the end; with no Players data, no
        /// fighters are created.
        /// </summary>
        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players)GameData.GetData<Players>();
            if (players != null)
            {
                Combo[] combos = CombosCollection.I.GetCombos(CharactersFactory.SelectedType);

                Character crewman = Team.I.GetCrewman(CharactersFactory.SelectedType);
                // Passes the crewman's current avatar and aura indexes back through their setters,
                // so whatever those setters do runs before FighterData captures the crewman.
                crewman.SetAvatarIndex(crewman.AvatarIndex);
                crewman.SetAuraIndex(crewman.AuraIndex);

                // The local fighter's id is the profile Id, and its data pairs the profile
                // nickname with the selected crewman.
                IFighter fighter = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, crewman));

                fighter = new FighterPhase(fighter);
                fighter = new FighterFreezer(fighter);
                fighter = new FighterDirection(com.VelteRel.Games.TribalFight.DirectionType.Left, fighter);

                // Commands from this layer go through GameController.I.SendCommand. The source
                // feeding it is attached only after the layer exists in the chain.
                fighter = new FighterCommand(new SendCommand(GameController.I.SendCommand), null, fighter);

                // The touch source is activated and unlocked before the FighterCommand layer,
                // found via the chain's Root, receives it.
                TouchCommandSource cs = new TouchCommandSource();
                cs.Activate();
                cs.Unlock();

                fighter.Root.GetComponent<FighterCommand>().SetCommandSource(cs);

                fighter = new FighterRage(GetAccumulationCondition(), fighter);
                fighter = new FighterCheckPoint(fighter);
                fighter = new FighterBonusImpact(fighter);
                fighter = new FighterSpellImpact(fighter);
                fighter = new FighterSimpleImpact(fighter, combos);
                fighter = new FighterStrongImpact(10, fighter);
                fighter = new FighterDefence(5, fighter);
                // The opponent move is null for now because the opponent's FighterMove is created
                // later. It is linked near the end of Start.
                fighter = new FighterMove(fighter, null);
                fighter = new FighterFeint(5, fighter);
                fighter = new FighterImprovement(fighter, crewman.AvatarIndex, crewman.Auraes[crewman.AuraIndex]);

                fighter = new Biff(fighter);
                fighter = new WeakPunch(fighter);
                fighter = new Breaker(10, fighter);
                fighter = new Throw(fighter);
                fighter = new Defence(fighter);
                fighter = new Fireball(fighter, false);
                fighter = new CompositeStrike1(fighter);
                fighter = new CompositeStrike2(fighter);
                fighter = new CompositeStrike3(fighter);
                fighter = new CompositeStrike4(fighter);
                fighter = new ComboAbility(fighter);
                fighter = new Move(fighter);
                fighter = new Locker(fighter);
                fighter = new Statistics(fighter);
                fighter = new TriggerController(fighter);
                fighter = new ImpactHistory(fighter);
                fighter = new ActionAutomat(fighter);

                // The opponent record comes from the step the selected character currently stands
                // on in its ladder progress.
                var ladder = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep;
                Opponent opponent = ladder.Opponent;
                // The clone is taken at level number 0 of the opponent character's levels.
                // AvatarId and AuraId are passed unchanged, with no offset.
                Character crewman2 =
                    Team.I.GetCrewman(opponent.Character)
                        .Clone(
                            com.VelteRel.Games.TribalFight.Levels.LevelsConfig.I.GetLevelsFor(opponent.Character).GetLevelByNumber(0),
                            opponent.AvatarId, opponent.AuraId);

                // The opponent's id is a new Guid string, and its name is its CharacterType name
                // rather than a nickname.
                IFighter fighter2 = new Fighter(Guid.NewGuid().ToString(),
                    new FighterData(crewman2.Type.ToString(), crewman2));

                // This chain has no FighterFreezer, FighterCommand or FighterBonusImpact layer;
                // instead it gets FighterOpponent and, last, Ai.
                fighter2 = new FighterPhase(fighter2);
                fighter2 = new FighterDirection(com.VelteRel.Games.TribalFight.DirectionType.Right, fighter2);
                fighter2 = new FighterRage(GetAccumulationCondition(), fighter2);
                fighter2 = new FighterCheckPoint(fighter2);
                fighter2 = new FighterSpellImpact(fighter2);
                // The combo set is picked by the clone's CharacterType, read back through the
                // chain's Data.
                fighter2 = new FighterSimpleImpact(fighter2, CombosCollection.I.GetCombos(fighter2.Data.CharacterType));
                fighter2 = new FighterStrongImpact(10, fighter2);
                fighter2 = new FighterDefence(5, fighter2);
                // This uses the local FighterMove found through the Root of the finished local
                // chain; the reverse link follows once this chain is done.
                fighter2 = new FighterMove(fighter2, fighter.Root.GetComponent<FighterMove>());
                fighter2 = new FighterFeint(5, fighter2);
                // References the local fighter as it stands now, before the local fighter receives
                // its own FighterOpponent wrapper.
                fighter2 = new FighterOpponent(fighter, fighter2);
                fighter2 = new FighterImprovement(fighter2, crewman2.AvatarIndex, crewman2.Auraes[crewman2.AuraIndex]);
                fighter2 = new Biff(fighter2);
                fighter2 = new WeakPunch(fighter2);
                fighter2 = new Breaker(10, fighter2);
                fighter2 = new Throw(fighter2);
                fighter2 = new Defence(fighter2);
                fighter2 = new Fireball(fighter2, false);
                fighter2 = new CompositeStrike1(fighter2);
                fighter2 = new CompositeStrike2(fighter2);
                fighter2 = new CompositeStrike3(fighter2);
                fighter2 = new CompositeStrike4(fighter2);
                fighter2 = new ComboAbility(fighter2);
                fighter2 = new Move(fighter2);
                fighter2 = new Locker(fighter2);
                fighter2 = new Statistics(fighter2);
                fighter2 = new TriggerController(fighter2);
                fighter2 = new ImpactHistory(fighter2);
                fighter2 = new ActionAutomat(fighter2);

                // The Ai level is the opponent's Ai cast to AIOpponent, with its Level converted
                // to AiLevel; this layer is the outermost.
                fighter2 = new Ai((com.VelteRel.Games.TribalFight.AiLevel)(opponent.Ai as com.VelteRel.Games.TribalFight.AI.AIOpponent).Level, fighter2);
                // Closes the two-way FighterMove link, which needs both chains to exist.
                fighter.Root.GetComponent<FighterMove>().SetOpponent(fighter2.Root.GetComponent<FighterMove>());
                // Wrapping the local fighter with a FighterOpponent has to wait until fighter2
                // exists.
                fighter = new FighterOpponent(fighter2, fighter);


                // The local fighter goes in first and the opponent second.
                players.AddPlayer(fighter);
                players.AddPlayer(fighter2);

                // Both outermost layers are handed to Fighters in that same order.
                Fighters.I.Init(new[] {fighter, fighter2});
            }
            OnFinished();
        }
        

        /// <summary>
        /// Builds a rage accumulation chain with RACDamage around RACCore, one for each fighter.
        /// </summary>
        private com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition GetAccumulationCondition()
        {
            // Every call returns a new RACCore wrapped by a new RACDamage, so each fighter gets
            // its own pair.
            com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition accumulationCondition =
                new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACCore();

            accumulationCondition =
                new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACDamage(accumulationCondition);

            return accumulationCondition;
        }

        /// <summary>
        /// Nothing runs per frame; the step is finished by Start.
        /// </summary>
        public override void Update(float value = 0)
        {
        }

        /// <summary>
        /// This StepId matches the one AsynPvPCreateFightersStep uses.
        /// </summary>
        public override string StepId => "CreateFightersStep";
    }
}
