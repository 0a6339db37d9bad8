/*
 * Drives live fights through the shared game fixture and checks what strikes do: a hit whose kick
 * box meets the hit box, the fireball, rage in a ladder fight, a throw through a block, the
 * breaker, and two won ladder rounds. Each test starts with Together, which opens a fight, locks
 * the bot so its random AI makes no move, and steps the player right until the distance reads
 * zero. Strike and BotDoes run the scene until the fighters involved are idle, so the asserts read
 * health and last actions after the exchange has settled. Expected health loss comes from Damage,
 * which recomputes it from the damage config.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Damages;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Rage;
using UnityEngine;
using Xunit;
using static TribalFight.Tests.Jobs.FightTests;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class FightStrikeTests
    {
        public FightStrikeTests(GameFixture game)
        {
        }

        /// <summary>
        /// Holds the bot still, as between rounds, so its random AI makes no move: its keys go to a locked fighter. The
        /// command of its defence key ends a walk or a block it began before.
        /// </summary>
        internal static void HoldBot()
        {
            Bot.Root.GetComponent<Locker>().Lock();
            BotDoes("DefenceOff");
        }

        /// <summary>A fight with the bot held and the player walked up to it.</summary>
        internal static void Together(GameMode mode = GameMode.Training)
        {
            NewFight(mode);
            HoldBot();
            // At most four steps right. The loop stops as soon as the distance reads zero; if four
            // steps do not close the gap, the test goes on with whatever gap is left.
            for (int i = 0; i < 4 && DistanceManager.I.Distance != 0; i++)
                Press("right");
        }

        /// <summary>The bot does what its key's command does.</summary>
        internal static void BotDoes(string command)
        {
            new CommandFactory().CreateCommand(command, Bot).Execute();
            // Runs the scene until the bot is idle again, with a limit of 10, so the caller sees
            // the command's whole effect.
            FightScene.Run(() => !Bot.IsBusy, 10);
        }

        /// <summary>Taps a key and lets the strike play out, boxes included.</summary>
        internal static void Strike(string key)
        {
            Press(key);
            // The wait also ends once the bot's health is zero, so a knockout strike need not wait
            // for both fighters to go idle.
            FightScene.Run(() => (!Me.IsBusy && !Bot.IsBusy) || Bot.Data.Health <= 0, 10);
        }

        /// <summary>
        /// Takes the config's base damage for the action and the player's own character type, then
        /// raises it by the bonus. A base of 10 with a bonus of 0.2 gives 10 × 1.2 = 12.
        /// </summary>
        private static float Damage(ActionType action, float bonus)
        {
            return DamagesConfig.I.GetDamage(action, Me.Data.CharacterType) * (1 + bonus);
        }

        [Fact]
        public void J58_AStrikeWhoseKickBoxMeetsTheHitBoxTakesTheDamagesValueWithTheCharactersBonus()
        {
            Together();
            float health = Bot.Data.Health;
            int boxEvents = 0;
            // Counts box events during the strike. The assert wants exactly one, so a miss (zero
            // events) fails and so does a double hit (two events).
            BoxFightSystemManagerAction onBox = (type, kick, hit) => boxEvents++;
            BoxFightSystemManager.OnBoxFightSystemManagerAction += onBox;

            Strike("biff");
            // Removed straight after the strike so the static event keeps no handler into later
            // tests.
            BoxFightSystemManager.OnBoxFightSystemManagerAction -= onBox;

            Assert.Equal(1, boxEvents);
            // The player strikes with StrongPunch, but the bot's last action is its reaction,
            // StrongPunchHit. Health is compared to three decimals.
            Assert.Equal(ActionType.StrongPunchHit, Bot.LastAction);
            Assert.Equal(health - Damage(ActionType.StrongPunch, Me.Data.Character.Damage), Bot.Data.Health, 3);
        }

        [Fact]
        public void J54_TheFireballKeyFiresOnceTheBatteryIsFilledByDamageTakenAndHitsFromAfar()
        {
            Together();
            Fireball fireball = Me.Root.GetComponent<Fireball>();
            // Lets the bot hit up to 20 times, stopping once the fireball is activated, since its
            // battery fills from the damage the player takes.
            for (int i = 0; i < 20 && !fireball.IsActivated; i++)
                BotDoes("Biff");
            GameFixture.Wait(0.1f);
            // Finds the on-screen key whose KeyCode is "fireball". Its button sprite being enabled
            // is how the key shows that it can fire.
            UISprite button = System.Array.Find(Object.FindObjectsOfType<ScreenKey>(), k => k.KeyCode == "fireball").ButtonBody.GetComponent<UISprite>();
            Assert.True(button.enabled);
            float health = Bot.Data.Health;

            Strike("fireball");

            Assert.Equal(0, fireball.Battery);
            Assert.Equal(ActionType.FireBallHit, Bot.LastAction);
            Assert.Equal(health - Damage(ActionType.FireBall, Me.Data.Character.SpellDamage), Bot.Data.Health, 3);
            Assert.False(button.enabled);
        }

        [Fact]
        public void J61_AHitTakenInALadderFightRaisesThePlayersRageAndThePlayersRageWidgetShowsIt()
        {
            Together(GameMode.Ladder);

            BotDoes("Biff");

            float rage = Me.Root.GetComponent<FighterRage>().Rage;
            IRageWidgetArg widget = System.Array.Find(Object.FindObjectsOfType<RageWidget>(), w => w.Direction == DirectionType.Left).Parameter;
            Assert.Equal(0.084f, rage, 4);
            Assert.True(widget.IsMy);
            Assert.Equal(rage, widget.Rage);
        }

        [Fact]
        public void J55_AThrowOfABlockingOpponentBreaksTheBlockAndTakesFullDamage()
        {
            Together();
            // The bot blocks first, and the assert checks that the block is up, so the throw is
            // really tested against it.
            BotDoes("DefenceOn");
            Assert.True(Bot.Root.GetComponent<Defence>().IsActivated);
            float health = Bot.Data.Health;

            Strike("throw");

            Assert.Equal(ActionType.ThrowDamage, Bot.LastAction);
            Assert.False(Bot.Root.GetComponent<Defence>().IsActivated);
            // Full damage means the throwing base with the Damage bonus and no reduction for the
            // block, which the throw has broken.
            Assert.Equal(health - Damage(ActionType.throwing, Me.Data.Character.Damage), Bot.Data.Health, 3);
        }

        [Fact]
        public void J57_TheBreakerChargesForTenSecondsThenStrikesAtCloseRangeAndChargesAgain()
        {
            Together();
            Breaker breaker = Me.Root.GetComponent<Breaker>();
            FightScene.Run(() => breaker.IsActivated, 10);
            float health = Bot.Data.Health;
            float afterBreakerDamage = 0;
            // The handler overwrites the value on every player action event during the strike.
            // What is kept is therefore the bot's health at the last such event.
            System.Action<IFighter, com.VelteRel.Games.TribalFight.Data.Fighter.Actions.ActionData> onAction = (f, a) => afterBreakerDamage = Bot.Data.Health;
            Me.OnActionEvent += onAction;

            Strike("breaker");
            Me.OnActionEvent -= onAction;

            Assert.Equal(ActionType.Break, Me.LastAction);
            Assert.Equal(health - Damage(ActionType.Break, Me.Data.Character.SpellDamage), afterBreakerDamage, 3);
            Assert.Equal(ActionType.BreakDamage, Bot.LastAction);
            // A battery between 0 and 0.5 shows that the strike emptied it and that it has begun
            // charging again.
            Assert.InRange(breaker.Battery, 0, 0.5f);
        }

        [Fact]
        public void J60_J62_TwoWonRoundsEndTheLadderFightAndItsResultWindowOpens()
        {
            Together(GameMode.Ladder);
            for (int i = 0; i < 60 && Bot.Data.Health > 0; i++)
                Strike("biff");

            // After the first knockout, waits up to 30 for round two to begin with the bot
            // unlocked. The asserts then find one win and the bot's health back at its maximum.
            FightScene.Run(() => RoundsManager.I.RoundsCount == 2 && !Bot.Root.GetComponent<Locker>().IsLocked, 30);
            Assert.Equal(1, Me.Root.GetComponent<Statistics>().Wins);
            Assert.Equal(Bot.Data.HealthMax, Bot.Data.Health);
            HoldBot();
            for (int i = 0; i < 4 && DistanceManager.I.Distance != 0; i++)
                Press("right");
            for (int i = 0; i < 60 && Bot.Data.Health > 0; i++)
                Strike("biff");

            GameFixture.Run(() => Object.FindObjectOfType<WindowBattleResult>() != null);
            Assert.Equal(2, Me.Root.GetComponent<Statistics>().Wins);
            Assert.False(RoundsManager.I.IsHaveSomeelseRounds);
            Assert.IsType<WindowBattleResultArg>(Object.FindObjectOfType<WindowBattleResult>().Parameter);
        }
    }
}
