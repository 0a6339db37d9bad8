/*
 * Checks the inbox through the shared game fixture: the daily reward, a revenge message after a
 * lost asynchronous fight, collecting the reward, and a scroll fragment won in a fight that
 * arrives with the next login. GetMessages and Collect wait on the managers' callbacks, so the
 * tests read state only once those have fired. Collected silver is checked both locally and on the
 * server stub.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Scroll;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class InBoxTests
    {
        private readonly GameFixture _game;

        public InBoxTests(GameFixture game)
        {
            _game = game;
        }

        internal static void GetMessages()
        {
            Play.Await(h => InBoxManager.I.OnChanged += h, h => InBoxManager.I.OnChanged -= h, InBoxManager.I.GetMessages);
        }

        internal static void Collect()
        {
            var widget = new RewardWidgetArg();
            bool collected = false;
            // Collect reports through its callback. The fixture runs until the callback fires, so
            // the money and fragment asserts read state after the collection is done.
            widget.Collect(() => collected = true);
            GameFixture.Run(() => collected);
        }

        [Fact]
        public void J38_TheInboxHoldsTheDailyRewardAndARevengeForEachLostFight()
        {
            string attacker = AsyncPvPTests.Robbed();
            // The stolen silver is read from the asynchronous fight's reward before the revenge
            // message is fetched. The revenge must carry the same amount.
            int stolen = AsynchPvPManager.I.Data.Reward.Silver;

            var revenge = AsyncPvPTests.RevengeFrom(attacker);

            Assert.Equal(CharacterType.TigerBlue, revenge.Attacker.CharacterType);
            Assert.Equal(stolen, revenge.Stolen.Silver);
            var daily = (InBoxMessageReward)InBoxManager.I.Messages.Get("ibmr_dailyRewards");
            Assert.Equal(100, daily.Get(InBoxMessageRewardType.Silver));
            Assert.Equal(1, daily.Get(InBoxMessageRewardType.ScrollFragmente));
        }

        [Fact]
        public void J39_CollectingTheDailyRewardSetsTheMoneyAndAddsItsFragment()
        {
            GameFixture.NewPlayer(Play.Nick("Collector"));
            int silver = MoneyManager.I.Get(CurrencyType.Silver), gold = MoneyManager.I.Get(CurrencyType.Gold);
            GetMessages();

            Collect();

            Assert.Equal(silver + 100, MoneyManager.I.Get(CurrencyType.Silver));
            Assert.Equal(gold, MoneyManager.I.Get(CurrencyType.Gold));
            Assert.Equal(1, ScrollManager.I.CurrentlyScroll.Fragments);
            // Once collected, the reward message is gone from the inbox.
            Assert.False(InBoxManager.I.Messages.Has(InBoxMessageType.Reward));
            Assert.Equal(silver + 100, (int)Shop.Server(_game)["money"]["silver"]);
        }

        [Fact]
        public void J37_AFragmentWonInAFightComesWithTheProfileToTheScrollWindow()
        {
            GameFixture.NewPlayer(Play.Nick("Scribe"));
            // Searches again until the offered opponent carries a scroll fragment, so that winning
            // the fight brings one.
            do
            {
                Play.Search(CharacterType.Panda, true);
            }
            while (!AsynchPvPManager.I.Opponent.HasScrollFragmente);
            Play.Start();
            Play.Finish(true);

            Play.Login();

            Assert.True(AsynchPvPManager.I.Data.Reward.HasFragmente);
            Assert.Equal(1, new WindowScrollArg().scrollCount);
            // The fragment shows in the scroll window but is not yet counted as collected.
            Assert.Equal(0, ScrollManager.I.Collected);
        }
    }
}
