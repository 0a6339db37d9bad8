/*
 * Checks fight rules through helpers imported statically from FightStrikeTests and FightTests,
 * where Me is the player's fighter and Bot the opponent. The rules covered are damage into a held
 * block, keys that produce no action, combo timing, the state an action enters, the AI state
 * machine's timer, and rage accumulation and spending. Tests press screen keys or drive
 * ActionAutomat directly, then read the last action, health, automat state or rage.
 */
using System.Linq;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage.AccumulationConditions;
using com.VelteRel.Utils;
using Talnorio;
using TribalFight.Tests.Jobs;
using UnityEngine;
using Xunit;
using static TribalFight.Tests.Jobs.FightStrikeTests;
using static TribalFight.Tests.Jobs.FightTests;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class StrikeRulesTests
    {
        public StrikeRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void AStrikeIntoAHeldBlockTakesATenthOfItsDamageAndTheBlockerPlaysDefenced()
        {
            Together();
            ScreenKey defence = Object.FindObjectsOfType<ScreenKey>().First(k => k.KeyCode == "defence");
            // Defence is held down until the player's fighter is no longer busy, so the block is
            // in place before the bot strikes.
            defence.OnPress(true);
            FightScene.Run(() => !Me.IsBusy, 10);
            float health = Me.Data.Health;

            BotDoes("Biff");
            defence.OnPress(false);

            Assert.Equal(ActionType.defenced, Me.LastAction);
            // Expected loss is base StrongPunch damage times (1 + the bot's damage bonus) times
            // 0.1. For example, base 10 with a 0.2 bonus costs 10 × 1.2 × 0.1 = 1.2 health; the
            // comparison uses 3 decimal places.
            Assert.Equal(health - DamagesConfig.I.GetDamage(ActionType.StrongPunch, Bot.Data.CharacterType) * (1 + Bot.Data.Character.Damage) * 0.1f, Me.Data.Health, 3);
        }

        [Fact]
        public void TheFireballWithAnEmptyBatteryTheBreakerWhileChargingAndAThrowOfAnOpponentNotBlockingMakeNoAction()
        {
            Together();

            // Press returns the actions a key produced; an empty result means the key did nothing.
            Assert.Empty(Press("fireball"));
            Assert.Empty(Press("breaker"));
            Assert.Empty(Press("throw"));
        }

        [Fact]
        public void AComboGoesOnWithinTwoSecondsOfItsLastKeyAndAfterThemTheKeyStartsAnotherCombo()
        {
            NewFight(GameMode.Training);
            HoldBot();
            ComboAbility combo = Me.Root.GetComponent<ComboAbility>();
            string element = null;
            // After each action the current combo id and element index are recorded, or null when
            // no combo is active.
            Me.OnActionEvent += (f, a) => element = combo.ComboElement == null ? null : combo.ComboElement.ComboId + ":" + combo.ComboElement.Index;

            Press("biff");
            Press("weakPunch");
            // Biff followed by weakPunch continues baseCombo1 to its element 2.
            Assert.Equal("baseCombo1:2", element);

            Press("biff");
            float pressed = Time.time;
            // Waiting 2.5 seconds passes the 2-second window, so weakPunch starts baseCombo2 at
            // element 1 instead.
            FightScene.Run(() => Time.time > pressed + 2.5f, 5);
            Press("weakPunch");
            Assert.Equal("baseCombo2:1", element);
        }

        [Fact]
        public void AFightersOwnComboStrikeIsComboStateWhileAHitMidwayThroughTheOpponentsComboIsComboDamage()
        {
            NewFight(GameMode.Training);
            HoldBot();
            ActionAutomat automat = Me.Root.GetComponent<ActionAutomat>();

            automat.SetAction(ActionType.weakPunch);
            // With no combo set, a weakPunch enters a plain HitState.
            Assert.IsType<HitState>(automat.State);
            // Element 2 of baseCombo2 is set, so the following StrongPunch enters ComboState.
            // StrongPunchHit given to the bot then enters ComboDamageState.
            Me.Root.GetComponent<ComboAbility>().SetCombo(CombosConfig.I.GetByComboId("baseCombo2")[0].Get(2));
            automat.SetAction(ActionType.StrongPunch);
            Assert.IsType<ComboState>(automat.State);
            Bot.Root.GetComponent<ActionAutomat>().SetAction(ActionType.StrongPunchHit);
            Assert.IsType<ComboDamageState>(Bot.Root.GetComponent<ActionAutomat>().State);
        }

        [Fact]
        public void TheAiStateMachineTakesTheStateOfAnActionWithAFiveSecondTimerBackToIdle()
        {
            // Every configured key is wrapped in a VirtualKey for the state machine.
            var fsm = new AiFSM(AiLevel.Easy, new AiStateFactory(), KeysConfig.I.GetAllKeys().Select(k => new VirtualKey(k)).ToArray());

            fsm.ChangeState(StateActionRelationsConfig.I.GetState(ActionType.MoveForward));
            Assert.Equal(AiState.AiStateType.MoveToForward, fsm.State);
            // Changing state starts the timer named "AiFSM"; Reset returns to Idle and must stop
            // it.
            Assert.True(TimerManager.IsRun("AiFSM"));
            fsm.Reset();
            Assert.Equal(AiState.AiStateType.Idle, fsm.State);
            Assert.False(TimerManager.IsRun("AiFSM"));
        }

        [Fact]
        public void J61_RageGrowsByTheConditionsTheOnlineFightersCarryIsCappedAndPaysForTheDearestStrikeItAffords()
        {
            // The conditions are nested with RACCore innermost, and the rage object consults the
            // whole chain.
            IRageAccumulationCondition conditions = new RACHitToBlock(new RACHit(new RACDamage(new RACCore())));
            var rage = new FighterRage(conditions, new Fighter("rage", new FighterData("rage", Team.I.GetCrewman(CharacterType.TigerBlue))));

            rage.CheckAccumulationConditions(ActionType.StrongPunchHit, ActionType.StrongPunch);
            rage.CheckAccumulationConditions(ActionType.weakPunch, ActionType.PunchHit);
            rage.CheckAccumulationConditions(ActionType.weakPunch, ActionType.PunchBlock);
            // The three checks add 0.084 + 0.05 + 0.05 = 0.184. That affords no rage strike, so
            // the best available cost carries ActionType.Empty.
            Assert.Equal(0.084f + 0.05f + 0.05f, rage.Rage, 4);
            Assert.Equal(ActionType.Empty, rage.GetMaxAvaliableRage().Action);

            for (int i = 0; i < 10; i++)
                rage.CheckAccumulationConditions(ActionType.StrongPunchHit, ActionType.StrongPunch);
            // Ten more strong hits would exceed the cap, so rage stops at MAX_RAGE.
            Assert.Equal(FighterRage.MAX_RAGE, rage.Rage);
            RageHitCost strike = rage.GetMaxAvaliableRage();
            Assert.Equal(ActionType.RageStrike3, strike.Action);
            rage.SpendOn(strike);
            // At full rage the dearest affordable strike is RageStrike3, and spending on it brings
            // rage to 0.
            Assert.Equal(0, rage.Rage);
        }
    }
}
