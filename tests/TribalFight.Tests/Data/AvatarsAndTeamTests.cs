/*
 * Both tests run in the shared game session, reading configuration text from Resources into the
 * AvatarsConfig.I and Team.I singletons, whose state outlives each test; the second test sets
 * TigerBlue back as current character when it ends.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Avatars;
using com.VelteRel.Games.TribalFight.Data;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Data
{
    /// <summary>The one AvatarsConfig reads both forms of the avatar text; Team keeps its choice through the PlayerPrefs saver.</summary>
    [Collection("game")]
    public class AvatarsAndTeamTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit boot the shared game first; the instance itself is not
        /// used.
        /// </summary>
        public AvatarsAndTeamTests(GameFixture game)
        {
        }

        private static string Text(string path)
        {
            // A missing asset gives null, and reading .text then throws NullReferenceException.
            return ((TextAsset)Resources.Load(path, typeof(TextAsset))).text;
        }

        [Fact]
        public void AvatarsAreReadByCharacterAndByNumberThroughTheOneConfig()
        {
            AvatarsConfig.I.Read(Text("Configurations/Avatars"));
            // The asserts below expect this read to add an avatar keyed by number 7 to what the
            // first read loaded, rather than replace it.
            AvatarsConfig.I.Read("<r><Avatars><a number=\"7\"><Requirements><q type=\"Gold\" value=\"5\"/></Requirements></a></Avatars></r>");

            Assert.Equal(2, AvatarsConfig.I[CharacterType.TigerBlue].Count);
            Assert.Equal(20f, AvatarsConfig.I[CharacterType.TigerBlue][1].Requirements.Get(RequirementType.Gold));
            Assert.Equal(500f, AvatarsConfig.I[CharacterType.Wolf][0].Requirements.Get(RequirementType.Silver));
            Assert.Equal(5f, AvatarsConfig.I.GetAvatar(7).Requirements.Get(RequirementType.Gold));
            Assert.Null(AvatarsConfig.I.GetAvatar(8));
        }

        [Fact]
        public void TheSelectedCharacterIsSavedInPlayerPrefsAndANewLoadReadsItBack()
        {
            try
            {
                Team.I.SetCurrentCharacter(CharacterType.Wolf);
                Assert.Equal("Wolf", PlayerPrefs.GetString("TeamLastSelectCharacter"));

                // Setting the key directly stands for a value saved by an earlier run; Read then
                // takes the current character from it.
                PlayerPrefs.SetString("TeamLastSelectCharacter", "Bull");
                Team.I.Read(Text("Configurations/Characters"));
                Assert.Equal(CharacterType.Bull, Team.I.CurrentCharacter.Type);
            }
            finally
            {
                Team.I.SetCurrentCharacter(CharacterType.TigerBlue);
            }
        }
    }
}
