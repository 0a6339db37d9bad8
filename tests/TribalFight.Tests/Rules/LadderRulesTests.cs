/*
 * Checks ladder rules: the awards and tries after a loss, how a new login moves the ladder to the
 * server's step and unlocks the opponent of the last step won, the reset to the first step when
 * tries run out, and how finished chapters hand on to the next one.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ladder;
using TribalFight.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class LadderRulesTests
    {
        private readonly GameFixture _game;

        public LadderRulesTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void ALostLadderBattleGivesTheLoseExperienceNoSilverAndCostsATry()
        {
            LadderTests.NewLadderPlayer("LadderLoss");
            LadderTests.StartLadderBattle();

            // Finish(false) reports the battle as lost and returns its award and progress.
            var result = LadderTests.Finish(false);

            Assert.Equal(10, result.Award.Experience);
            Assert.Equal(0, result.Award.Silver);
            Assert.Equal(1, result.Progress.Place);
            Assert.Equal(2, result.Progress.TryRemaining);
        }

        [Fact]
        public void TheNextLoginPutsTheLadderAtTheServersStepAndWinningTheLastStepUnlocksItsOpponent()
        {
            LadderTests.NewLadderPlayer("Climber");
            LadderTests.StartLadderBattle();
            LadderTests.Finish(true);

            // Each LoggedIn makes the client read its ladder state from the server, as after a
            // fresh login.
            LadderTests.LoggedIn(Play.Login);
            LadderTests.StartLadderBattle();
            // This is read while the second step's battle scene is loaded, before Finish leaves
            // it.
            string map = Application.loadedLevelName;
            var result = LadderTests.Finish(true);
            LadderTests.LoggedIn(Play.Login);

            Assert.Equal("map2", map);
            Assert.Equal(CharacterType.Bull, result.Award.Character);
            Assert.Equal(2, result.Progress.Place);
            Assert.False(Team.I[CharacterType.Bull].IsLocked);
        }

        [Fact]
        public void RunningOutOfTriesSendsTheLadderBackToItsFirstStep()
        {
            LadderTests.NewLadderPlayer("Retrier");
            var progress = LadderProgressManager.I.GetProgress(CharacterType.TigerBlue);
            progress.GotoNextStep();

            // Trace: at step 1 with 2 tries, one miss leaves 1 try at step 1, and the next leaves
            // 0 tries and step 0.
            progress.SetRetryCount(2);
            progress.ReduceRetryCount();
            int stepAfterOneMiss = progress.CurrentlyStepIndex;
            // A restart reads the saved step and the one try left back.
            var restarted = new LadderProgress(CharacterType.TigerBlue, BooksConfig.I.GetConfig(CharacterType.TigerBlue));
            var afterRestart = (restarted.CurrentlyStepIndex, restarted.RetryCount);
            progress.ReduceRetryCount();

            Assert.Equal(1, stepAfterOneMiss);
            Assert.Equal((1, 1), afterRestart);
            Assert.Equal(0, progress.CurrentlyStepIndex);
            Assert.Equal(0, progress.RetryCount);
        }

        [Fact]
        public void FinishingAChapterOpensTheNextWhoseLastStepFinishesItInTurn()
        {
            // Built as BooksConfig reads the chapters: each added, then the first made current.
            var book = new Book();
            var chapters = new[] { new Chapter(), new Chapter() };
            foreach (var chapter in chapters)
            {
                // Each ladder has one step, so a single GotoNextStep finishes a chapter.
                chapter.Add(new Ladder(LadderStateType.Close, new LadderSettings(1), new LadderStep(1, null, null)));
                book.Add(chapter);
            }
            var done = new List<Chapter>();
            book.OnChapterDone += done.Add;
            book.SetCurrentlyChapterIndex(0);

            // The first call ends chapter 0, which makes chapter 1 current, so the same path then
            // reaches chapter 1's ladder.
            book.CurrentlyChapter.CurrentlyLadder.GotoNextStep();
            book.CurrentlyChapter.CurrentlyLadder.GotoNextStep();

            // Equal compares the list in order, so chapter 0 must be reported before chapter 1.
            Assert.Equal(chapters, done);
        }
    }
}
