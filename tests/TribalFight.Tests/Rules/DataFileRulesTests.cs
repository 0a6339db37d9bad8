/*
 * Checks two XML readers against odd input: a level whose experienceMax is not a number, and a
 * comment node inside a Duration element.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Actions;
using com.VelteRel.Games.TribalFight.Levels;
using Xunit;

namespace TribalFight.Tests.Rules
{
    public class DataFileRulesTests
    {
        [Fact]
        public void AMalformedLevelStopsTheReadWithTheLevelsBeforeItKept()
        {
            // The read throws at level 2's "lots", so level 3 after it is never reached.
            Assert.Throws<FormatException>(() => LevelsConfig.I.Read(
                "<r><levels character=\"Snake\"><l number=\"1\" experienceMax=\"100\"/><l number=\"2\" experienceMax=\"lots\"/>" +
                "<l number=\"3\" experienceMax=\"300\"/></levels></r>"));

            Assert.Equal(LevelType.LvL1, LevelsConfig.I[CharacterType.Snake].GetMaxLevel().Number);
        }

        [Fact]
        public void ACommentInsideADurationIsSkippedAndTheCharacterTimeAfterItIsRead()
        {
            ActionDurationConfig.I.Read("<config><Duration action=\"AuraStill\" time=\"1\"><!-- slower for the bear -->" +
                "<Character value=\"Bear\" time=\"2\"/></Duration></config>");

            // Bear gets 2, its own time, not the Duration's 1, so the comment did not end the
            // read.
            Assert.Equal(2f, ActionDurationConfig.I.GetDuration(ActionType.AuraStill, CharacterType.Bear));
        }
    }
}
