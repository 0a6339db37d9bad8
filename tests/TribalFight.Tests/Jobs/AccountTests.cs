using com.VelteRel;
using com.VelteRel.Games.TribalFight.GameSession;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class AccountTests
    {
        private readonly GameFixture _game;

        public AccountTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void J3_RegisterSavesTheUidLoadsTheProfileAndLeavesAuthorization()
        {
            GameFixture.NewPlayer("Newcomer");

            Assert.NotEqual("", DAOBase.IDENTITY);
            Assert.True(GameSession.I.Data.IsRegistered);
            Assert.NotEqual("1", PlayerPrefs.GetString("ProfileUID"));
            Assert.Equal("Newcomer", Game.Profile.Data.Nickname);
            Assert.Contains(Application.loadedLevelName, new[] { "TutorialMap", "Main" });
        }
    }
}
