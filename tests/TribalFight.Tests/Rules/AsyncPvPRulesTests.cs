/*
 * Checks asynchronous PvP rules: revenge on an attacker who is busy in another fight, restarting a
 * fight that already finished, the first world-map battle leading into the free tutorial matching,
 * and the bet computed when the answer carries no reward. Tests act as different players by
 * assigning DAOBase.IDENTITY. They set up robberies, matches and dialogs with the Play and
 * AsyncPvPTests helpers. Event handlers are detached before the asserts.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Web;
using TribalFight.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class AsyncPvPRulesTests
    {
        public AsyncPvPRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void RevengeOnAnAttackerBusyInAnotherFightFailsWith204AndKeepsTheMessage()
        {
            GameFixture.NewPlayer(Play.Nick("Rival"));
            // Three identities take part: the rival, then the attacker returned by Robbed, then
            // the victim that Robbed leaves active.
            string rival = DAOBase.IDENTITY;
            string attacker = AsyncPvPTests.Robbed();
            string victim = DAOBase.IDENTITY;
            var message = AsyncPvPTests.RevengeFrom(attacker);
            // Acting as the rival, the test starts a fight against the attacker, so the attacker
            // is busy when the victim tries to take revenge.
            DAOBase.IDENTITY = rival;
            Play.SearchFor(attacker);
            Play.Start();
            // The test switches back to the victim before revenge, and the current scene is
            // recorded to show the failure does not change it.
            DAOBase.IDENTITY = victim;
            string scene = Application.loadedLevelName;
            WebError error = null;
            System.Action<WebError> failed = e => error = e;
            AsynchPvPManager.I.OnRevengeFailed += failed;

            // Play.Dialog runs the revenge action and returns the dialog it shows.
            var dialog = Play.Dialog(new RevengeWidgetArg(message).Revenge);
            AsynchPvPManager.I.OnRevengeFailed -= failed;

            Assert.Equal("204", error.Code);
            Assert.Equal(LocalizationManager.Text("errorcode.af.error_revenge_busy"), dialog.Message);
            // The failed revenge must not remove the revenge message from the inbox.
            Assert.True(InBoxManager.I.Messages.Has(message.Id));
            Assert.Equal(scene, Application.loadedLevelName);
        }

        [Fact]
        public void StartingAFinishedFightIsAnsweredOpponentNotFoundAndGoesBackToTheWorldMap()
        {
            GameFixture.NewPlayer(Play.Nick("Late"));
            var arg = AsyncPvPTests.Matched(CharacterType.Panda);
            AsyncPvPTests.Fight(arg);
            // The fight is played to its end, and the same match argument is then started again.
            Play.Finish(true);

            var dialog = Play.Dialog(arg.Fight);
            dialog.OkClicked();

            Assert.Equal("OPPONENT IS NOT FOUND", dialog.Message);
            Assert.Equal("WorldMap", Application.loadedLevelName);
        }

        [Fact]
        public void TheFirstWorldMapBattleIsTheFreeTutorialMatching()
        {
            TutorialTests.FreshPlayer("Newbie");
            int silver = MoneyManager.I.Get(CurrencyType.Silver);
            // Tutorials are enabled only inside try; finally disables them even when an assert
            // fails.
            TutorialsManager.I.Avaliable();
            try
            {
                var tutorial = TutorialsManager.I.GeTutorialById("2");
                tutorial.Start();

                Play.Inactive<WMSBottomPanel>().ToBattle(CharacterType.Panda);

                Assert.Equal("TutorialMatching", Application.loadedLevelName);
                Assert.Equal(GameMode.PvPAsynch, GameController.Mode);
                // The tutorial battle is free, so silver must equal the amount read before the
                // battle.
                Assert.Equal(silver, MoneyManager.I.Get(CurrencyType.Silver));
                Assert.True(tutorial.CurrentlyStep.IsDone);
            }
            finally
            {
                TutorialsManager.I.Unavaliable();
            }
        }

        [Fact]
        public void WithoutARewardInTheAnswerTheBetGrowsWithTheSquareOfTheLevel()
        {
            var tiger = Team.I[CharacterType.TigerBlue];
            var levels = LevelsConfig.I.GetLevelsFor(CharacterType.TigerBlue);

            // Level 1 gives 20 and level 3 gives 180, which is 20 × 3²; a null character gives the
            // level-1 value of 20.
            Assert.Equal(20, AsynchPvPManager.I.GetBet(tiger.Clone(levels.GetLevelByNumber(1), 0, 0)));
            Assert.Equal(180, AsynchPvPManager.I.GetBet(tiger.Clone(levels.GetLevelByNumber(3), 0, 0)));
            Assert.Equal(20, AsynchPvPManager.I.GetBet(null));
        }
    }
}
