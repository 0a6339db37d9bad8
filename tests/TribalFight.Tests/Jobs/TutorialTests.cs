using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using System.Linq;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class TutorialTests
    {
        private readonly GameFixture _game;

        public TutorialTests(GameFixture game)
        {
            _game = game;
        }

        /// <summary>A device with no tutorial done, as the logout leaves it (WindowSound).</summary>
        internal static void FreshDevice()
        {
            PlayerPrefs.DeleteAll();
            TutorialsManager.I.NewTutorialManager();
            TutorialsManager.I.Init(UnityWebController.WebController);
        }

        internal static void FreshPlayer(string prefix)
        {
            FreshDevice();
            GameFixture.NewPlayer(Play.Nick(prefix));
        }

        /// <summary>As the screens go through a tutorial: make it current, start it, then finish each step and go on.</summary>
        internal static void Walk(string id, int steps)
        {
            var tutorial = TutorialsManager.I.GeTutorialById(id);
            TutorialsManager.I.SetCurrentlyTutorial(tutorial);
            tutorial.Start();
            for (int i = 0; i < steps; i++)
            {
                TutorialsManager.I.CurrentlyTutorialStepDone();
                TutorialsManager.I.CurrentlyTutorial.Next();
            }
        }

        [Fact]
        public void J40_TheWorldMapTutorialsStepsFinishItSaveItsFlagAndTellTheServer()
        {
            FreshPlayer("Pupil");
            var tutorial = TutorialsManager.I.GeTutorialById("2");

            Play.Await(h => tutorial.OnTutorialDone += h, h => tutorial.OnTutorialDone -= h, () => Walk("2", 3));

            Assert.True(tutorial.IsDone);
            Assert.Equal(1, PlayerPrefs.GetInt("2TutorialIsDone"));
            Assert.Equal(new[] { "2" }, Shop.Server(_game)["tutorials"].AsArray().Select(t => (string)t));

            // The tutorial fight makes both fighters: the player's and the teacher, Wolf.
            FightScene.Load(GameMode.Tutorial, "TutorialMap");
            FightScene.Run(() => FightTests.Me != null, 10);
            Assert.Equal(CharacterType.Wolf, FightTests.Bot.Data.CharacterType);
        }
    }
}
