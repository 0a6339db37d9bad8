/*
 * Builds the two fighters for an asynchronous PvP match, registers them with Players and Fighters,
 * then ends the step. Each fighter is a decorator chain: a base Fighter is wrapped one layer at a
 * time, each new object taking the previous one, so the last assignment is the outermost layer
 * that gets passed on. The local chain gets touch input and command sending. The opponent is
 * rebuilt from AsynchPvPManager's Opponent record and is wrapped last by an Ai layer. The two
 * chains are cross-linked through their FighterMove and FighterOpponent layers, which forces the
 * order: local chain first, then the opponent chain, then the back-links.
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
    public class AsynPvPCreateFightersStep : GameStep
    {
        private const int Health = 500;

        public AsynPvPCreateFightersStep(IGameData gameData) : base(gameData)
        {
        }

        /// <summary>
        /// All setup runs synchronously here. OnFinished is called whether or not Players data
        /// exists; when it is null, no fighters are created and the step still ends.
        /// </summary>
        public override void Start(SendEvent sendEvent)
        {
            Players players = (Players)GameData.GetData<Players>();
            if (players != null)
            {
                Combo[] combos = CombosCollection.I.GetCombos(CharactersFactory.SelectedType);

                Character crewman = Team.I.GetCrewman(CharactersFactory.SelectedType);

                // The local fighter uses the profile Id as its id, and the profile nickname plus
                // the selected crewman as its data.
                IFighter fighter = new Fighter(Game.Profile.Data.Id, new FighterData(Game.Profile.Data.Nickname, crewman));

                fighter = new FighterPhase(fighter);
                fighter = new FighterFreezer(fighter);
                fighter = new FighterDirection(com.VelteRel.Games.TribalFight.DirectionType.Left, fighter);

                // This layer forwards commands through GameController.I.SendCommand. Its command
                // source can only be attached once the layer exists, which is why the attachment
                // follows rather than precedes it.
                fighter = new FighterCommand(new SendCommand(GameController.I.SendCommand), null, fighter);

                // The touch source is activated and unlocked before it is handed to the
                // FighterCommand layer, which is found through the chain's Root.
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
                // The opponent move is passed as null because the opponent's FighterMove does not
                // exist yet. Start links it later, once the second chain is built.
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

                // Opponent data is read from the AsynchPvPManager singleton, not from ladder
                // progress.
                Opponent opponent = com.VelteRel.Games.TribalFight.AsynchPvP.AsynchPvPManager.I.Opponent;
                // The opponent crewman is a clone of the team's crewman for the opponent's
                // character type, taken at level number 0. It uses AvatarId - 1 as the avatar
                // index (AvatarId 3 gives index 2) and AuraId as given.
                Character crewman2 =
                    Team.I.GetCrewman(opponent.Character)
                        .Clone(
                            com.VelteRel.Games.TribalFight.Levels.LevelsConfig.I.GetLevelsFor(opponent.Character).GetLevelByNumber(0), 
                            opponent.AvatarId - 1, 
                            opponent.AuraId);

                // The opponent's id is a new Guid string per match, and its shown name is the
                // opponent's nickname.
                IFighter fighter2 = new Fighter(Guid.NewGuid().ToString(), new FighterData(opponent.Nickname, crewman2));

                // Unlike the local chain, this one has no FighterFreezer, FighterCommand or
                // FighterBonusImpact layer.
                fighter2 = new FighterPhase(fighter2);
                fighter2 = new FighterDirection(com.VelteRel.Games.TribalFight.DirectionType.Right, fighter2);
                fighter2 = new FighterRage(GetAccumulationCondition(), fighter2);
                fighter2 = new FighterCheckPoint(fighter2);
                fighter2 = new FighterSpellImpact(fighter2);
                // Combos are looked up by the clone's CharacterType, read back through the chain's
                // Data.
                fighter2 = new FighterSimpleImpact(fighter2, CombosCollection.I.GetCombos(fighter2.Data.CharacterType));
                fighter2 = new FighterStrongImpact(10, fighter2);
                fighter2 = new FighterDefence(5, fighter2);
                // This passes the local fighter's FighterMove, which already exists because the
                // local chain is complete. The reverse link is set after this chain is finished.
                fighter2 = new FighterMove(fighter2, fighter.GetComponent<FighterMove>());
                fighter2 = new FighterFeint(5, fighter2);
                // This FighterOpponent references the local fighter as built so far, before the
                // local fighter gets its own FighterOpponent layer below.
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

                // The Ai layer wraps everything. Its level comes from casting opponent.Ai to
                // AIOpponent and converting that object's Level to AiLevel.
                fighter2 = new Ai((com.VelteRel.Games.TribalFight.AiLevel) (opponent.Ai as com.VelteRel.Games.TribalFight.AI.AIOpponent).Level, fighter2);
                // Completes the two-way FighterMove link now that both layers exist.
                fighter.GetComponent<FighterMove>().SetOpponent(fighter2.GetComponent<FighterMove>());
                // The local fighter can only now be wrapped with a FighterOpponent, since fighter2
                // did not exist while the local chain was being built.
                fighter = new FighterOpponent(fighter2, fighter);


                // The local fighter is added first and the opponent second. The battle result step
                // reads the fighter at index 1 as the opponent.
                players.AddPlayer(fighter);
                players.AddPlayer(fighter2);

                // Fighters is initialised with the outermost layers of both chains, in the same
                // order.
                Fighters.I.Init(new[] {fighter, fighter2});
            }
            OnFinished();
        }

        /// <summary>
        /// Builds a rage accumulation chain with RACCore on the inside and RACDamage wrapping it,
        /// one for each fighter.
        /// </summary>
        private com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition GetAccumulationCondition()
        {
            // Each call makes a new RACCore/RACDamage pair, so the two fighters never share
            // condition objects.
            com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.IRageAccumulationCondition accumulationCondition =
                new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACCore();

            accumulationCondition =
                new com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions.RACDamage(accumulationCondition);

            return accumulationCondition;
        }

        /// <summary>
        /// Left empty because all of this step's work completes inside Start.
        /// </summary>
        public override void Update(float value = 0)
        {
        }

        /// <summary>
        /// This is the same StepId that CreateFightersStep reports.
        /// </summary>
        public override string StepId => "CreateFightersStep";
    }
}
