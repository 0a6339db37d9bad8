/*
 * Checks that loading a fight scene in each game mode gives that mode's pipeline argument, and how
 * the level-7 AI weighs its answers to a casting opponent.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI.Probability;
using TribalFight.Tests.Jobs;
using Xunit;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class FightRulesTests
    {
        public FightRulesTests(GameFixture game)
        {
        }

        [Theory]
        [InlineData(GameMode.Ladder, typeof(NewInputSystemGameControllerArg))]
        [InlineData(GameMode.Training, typeof(NewInputSystemGameControllerArg))]
        [InlineData(GameMode.PvPAsynch, typeof(AsynchronPvPControllerArg))]
        [InlineData(GameMode.Tutorial, typeof(TutorialControllerArg))]
        [InlineData(GameMode.Test, typeof(TestNewInputSystemGameControllerArg))]
        [InlineData(GameMode.Local, typeof(LocalMultiplayerGameControllerArg))]
        [InlineData(GameMode.Multyplayer, typeof(MultiplayerGameControllerArg))]
        public void EveryModeTheMenusSetReachesItsPipelineInAwake(GameMode mode, Type pipeline)
        {
            // IsType matches the exact runtime type, not a base type, so each row pins one class.
            Assert.IsType(pipeline, FightScene.Load(mode).Parameter);
            // Going back to Main leaves the next row to load its fight from the menu scene.
            UnityEngine.Application.LoadLevel("Main");
        }

        [Fact]
        public void ALevelSevenBotAnswersACastingOpponentMostlyBySteppingBackOrCasting()
        {
            // The probabilities come from the level-7 table, for the case where the opponent is
            // casting.
            var casting = ProbabilityConfig.I.GetForLevel(7).GetCase(AiCaseType.OponentCasting);

            Assert.True(casting.GetProbability(AiActionType.Back) > casting.GetProbability(AiActionType.Spell));
            Assert.True(casting.GetProbability(AiActionType.Spell) > casting.GetProbability(AiActionType.StrongImpact));
        }
    }
}
