/*
 * Checks tutorial rules against a running game shared through the "game" collection. One Next
 * moves tutorial 6 to step 6.1, and walking on raises OnTutorialDone. After the manager is rebuilt
 * and initialised again, only tutorial 1 comes back as not done. A new player on a device with
 * tutorials made available lands in the tutorial map in tutorial mode. Each test first resets
 * state with the FreshPlayer or FreshDevice helpers.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight.Tutorials;
using TribalFight.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class TutorialRulesTests
    {
        /// <summary>
        /// Taking the fixture as a parameter makes xUnit create the shared collection fixture
        /// before these tests run; the body needs nothing from it.
        /// </summary>
        public TutorialRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void NextWaitsForTheStepAndAStepMarkedLastEndsTheTutorial()
        {
            TutorialTests.FreshPlayer("Student");
            var tutorial = TutorialsManager.I.GeTutorialById("6");
            TutorialsManager.I.SetCurrentlyTutorial(tutorial);
            tutorial.Start();

            tutorial.Next();
            // Read before Walk, so it holds the step that one Next reached rather than where
            // walking leaves it.
            string stepBeforeDone = tutorial.CurrentlyStep.Id;
            Play.Await(h => tutorial.OnTutorialDone += h, h => tutorial.OnTutorialDone -= h, () => TutorialTests.Walk("6", 2));

            Assert.Equal("6.1", stepBeforeDone);
            Assert.True(tutorial.IsDone);
        }

        [Fact]
        public void TheFightTutorialLoadsAsNotDoneWhileTheOthersKeepTheirSavedFlags()
        {
            TutorialTests.FreshPlayer("Repeater");
            var fight = TutorialsManager.I.GeTutorialById("1");
            Play.Await(h => fight.OnTutorialDone += h, h => fight.OnTutorialDone -= h, fight.Done);
            var map = TutorialsManager.I.GeTutorialById("2");
            Play.Await(h => map.OnTutorialDone += h, h => map.OnTutorialDone -= h, () => TutorialTests.Walk("2", 3));

            // Rebuilding the manager and calling Init again makes the assertions read the flags as
            // loaded, not as they were set in memory.
            TutorialsManager.I.NewTutorialManager();
            TutorialsManager.I.Init(UnityWebController.WebController);

            Assert.False(TutorialsManager.I.GeTutorialById("1").IsDone);
            Assert.True(TutorialsManager.I.GeTutorialById("2").IsDone);
        }

        [Fact]
        public void ANewPlayerWithTutorialsOnGoesToTheTutorialFight()
        {
            TutorialTests.FreshDevice();
            TutorialsManager.I.Avaliable();
            try
            {
                GameFixture.NewPlayer(Play.Nick("Firstborn"));

                Assert.Equal("TutorialMap", Application.loadedLevelName);
                Assert.Equal(GameMode.Tutorial, GameController.Mode);
            }
            finally
            {
                // Kept in finally so the availability switch is turned off even when an assertion
                // fails, which keeps it from reaching later tests that share the fixture.
                TutorialsManager.I.Unavaliable();
            }
        }
    }
}
