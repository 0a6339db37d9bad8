/*
 * Checks that fragments fill scrolls ten at a time. After 9 fragments no scroll is collected.
 * Adding 3 more fires OnCollected once, puts 2 fragments into the next scroll, and leaves the
 * fragment total at 12. The handler is detached before the asserts.
 */
using com.VelteRel.Games.TribalFight.Scroll;
using TribalFight.Tests.Jobs;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class ScrollRulesTests
    {
        public ScrollRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void TenFragmentsMakeAScrollAndTheRestGoToTheNextOne()
        {
            GameFixture.NewPlayer(Play.Nick("Hoarder"));
            int collected = 0;
            System.Action onCollected = () => collected++;
            ScrollManager.I.OnCollected += onCollected;

            ScrollManager.I.AddFragments(9);
            int beforeTheTenth = ScrollManager.I.Collected;
            ScrollManager.I.AddFragments(3);
            ScrollManager.I.OnCollected -= onCollected;

            Assert.Equal(0, beforeTheTenth);
            Assert.Equal(1, collected);
            Assert.Equal(1, ScrollManager.I.Collected);
            Assert.Equal(2, ScrollManager.I.CurrentlyScroll.Fragments);
            Assert.Equal(12, ScrollManager.I.Fragments);
        }
    }
}
