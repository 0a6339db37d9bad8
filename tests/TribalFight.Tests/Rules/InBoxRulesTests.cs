/*
 * Checks that reading the inbox a second time adds no duplicate revenge or daily reward messages,
 * and that a collected daily reward stays gone after the next read.
 */
using System.Linq;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Games.TribalFight.Scroll;
using TribalFight.Tests.Jobs;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class InBoxRulesTests
    {
        public InBoxRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void ReadingTheInboxAgainKeepsOneRevengePerFightAndOneDailyReward()
        {
            // Robbed returns the attacker's nickname, which is matched against the revenge
            // messages below.
            string attacker = AsyncPvPTests.Robbed();
            InBoxTests.GetMessages();

            // The second read is the one under test; it must not add copies of messages already
            // held.
            InBoxTests.GetMessages();

            Assert.Single(InBoxManager.I.Messages.Get(InBoxMessageType.Revenge).Cast<InBoxMessageRevenge>(), m => m.Attacker.Nickname == attacker);
            Assert.Single(InBoxManager.I.Messages.Get(InBoxMessageType.Reward));
        }

        [Fact]
        public void ACollectedDailyRewardIsNotOfferedAgain()
        {
            GameFixture.NewPlayer(Play.Nick("Greedy"));
            InBoxTests.GetMessages();
            InBoxTests.Collect();

            InBoxTests.GetMessages();
            // A fragment held here and not on the server is not matched by adding more.
            ScrollManager.I.CurrentlyScroll.AddNewFragmente();
            InBoxTests.Collect();

            Assert.False(InBoxManager.I.Messages.Has(InBoxMessageType.Reward));
            // The second Collect finds no reward and adds nothing to the fragment count.
            Assert.Equal(2, ScrollManager.I.CurrentlyScroll.Fragments);
        }
    }
}
