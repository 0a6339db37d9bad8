using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Levels;
using Xunit;

namespace TribalFight.Tests.Data
{
    public class DataFileTests
    {
        [Fact]
        public void LevelsAreReadByCharacterWithTheFirstDefinitionKept()
        {
            LevelsConfig.I.Read("<r><levels character=\"Rino\"><l number=\"1\" experienceMax=\"100\"/>" +
                                "<l number=\"2\" experienceMax=\"250\"/><l number=\"2\" experienceMax=\"999\"/></levels></r>");

            LevelsSequence wolf = LevelsConfig.I[CharacterType.Rino];
            Assert.Equal(LevelType.LvL2, wolf.GetMaxLevel().Number);
            Assert.Equal(250f, wolf[LevelType.LvL2].ExperienceMax);
            Assert.Equal(LevelType.LvL2, wolf.GetLevelByExperience(150).Number);
        }
    }
}
