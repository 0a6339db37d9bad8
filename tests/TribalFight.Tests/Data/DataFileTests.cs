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
            LevelsConfig.I.Read("<r><levels character=\"Snake\"><l number=\"1\" experienceMax=\"100\"/>" +
                                "<l number=\"2\" experienceMax=\"250\"/><l number=\"2\" experienceMax=\"999\"/></levels></r>");

            LevelsSequence snake = LevelsConfig.I[CharacterType.Snake];
            Assert.Equal(LevelType.LvL2, snake.GetMaxLevel().Number);
            Assert.Equal(250f, snake[LevelType.LvL2].ExperienceMax);
            Assert.Equal(LevelType.LvL2, snake.GetLevelByExperience(150).Number);
        }
    }
}
