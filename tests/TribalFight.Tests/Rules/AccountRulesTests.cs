/*
 * Checks how account operations behave when they are refused: registering an empty nickname,
 * authorizing with a profile UID the server does not know, pinging with an identity it rejects,
 * and updating an account whose answer is not read back into the local data. Each test creates a
 * player through GameFixture and pumps frames with GameFixture.Run until a condition holds. It
 * then compares the shown message, the session identity, the saved PlayerPrefs UID and the loaded
 * scene. Dispose marks tutorials unavailable after every test in the class.
 */
using System;
using com.VelteRel;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Web;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    /// <summary>Refusals of the account jobs and the dialogs the error-handler chain turns their codes into.</summary>
    [Collection("game")]
    public class AccountRulesTests : IDisposable
    {
        /// <summary>
        /// The empty constructor exists so that xUnit injects the shared "game" collection fixture.
        /// </summary>
        public AccountRulesTests(GameFixture game)
        {
        }

        public void Dispose()
        {
            // xUnit disposes each test-class instance after its test, whether the test passed or
            // failed, so this runs after every test here.
            TutorialsManager.I.Unavaliable();
        }

        [Fact]
        public void ARefusedNicknameKeepsTheSessionAndShowsTheWrongLengthDialog()
        {
            GameFixture.NewPlayer("Kept");
            // Identity and UID are captured before the refusal, so the asserts can show the failed
            // registration left both untouched.
            string identity = DAOBase.IDENTITY, uid = PlayerPrefs.GetString("ProfileUID");
            Application.LoadLevel("Authorization");
            GameFixture.Windows();

            new WindowEnterRegistrationNameArg().Register("");
            // Frames are pumped until any message window shows text; the assert below then checks
            // which text it is.
            GameFixture.Run(() => GameFixture.Message() != null);

            Assert.Equal(LocalizationManager.Text("USER NICKNAME LENGHT IS WRONG"), GameFixture.Message());
            Assert.Equal(identity, DAOBase.IDENTITY);
            Assert.Equal(uid, PlayerPrefs.GetString("ProfileUID"));
            Assert.Equal("Authorization", Application.loadedLevelName);
        }

        [Fact]
        public void AnUnknownUidShowsUserNotFoundAndItsOkResetsTheProfile()
        {
            GameFixture.NewPlayer("Forgotten");
            Application.LoadLevel("Authorization");
            GameFixture.Windows();
            // The saved UID is overwritten before the session initializes, so Authorize sends a
            // UID the test expects the server not to know.
            PlayerPrefs.SetString("ProfileUID", "42");
            GameSession.I.Init(UnityWebController.WebController);
            var screen = new GameObject("AuthorizationScreen").AddComponent<AuthorizationScreen>();
            GameFixture.Wait(0.1f);

            screen.Authorize();
            GameFixture.Run(() => GameFixture.Message() == LocalizationManager.Text("errorcode.af.error_uinf"));
            // The test expects pressing OK on the user-not-found dialog to re-enable the authorize
            // button and reset the profile to a nickname starting with Guest.
            UnityEngine.Object.FindObjectOfType<WindowMessage>().OnOkClick();

            Assert.True(screen._canPressButton);
            Assert.StartsWith("Guest", Game.Profile.Data.Nickname);
            Assert.Equal("Authorization", Application.loadedLevelName);
        }

        [Fact]
        public void AFailedPingShowsTheConnectionLostDialogAndPingsAgain()
        {
            GameFixture.NewPlayer("Unheard");
            GameFixture.Windows();
            string identity = DAOBase.IDENTITY;
            WebError error = null;
            Action<WebError> onFailed = e => error = e;
            Game.WebTools.OnPingFaild += onFailed;
            // With an identity the server rejects, a later periodic ping fails; the test waits up
            // to 30 seconds for OnPingFaild.
            DAOBase.IDENTITY = "unknown";

            GameFixture.Run(() => error != null, 30);
            // The real identity is restored before the dialog is checked, so the next ping can
            // succeed and raise OnPing.
            DAOBase.IDENTITY = identity;
            Game.WebTools.OnPingFaild -= onFailed;
            Assert.Equal(LocalizationManager.Text("error.ping"), GameFixture.Message());
            // The value -1 marks "no ping yet"; any reported time of 0 or more proves a new ping
            // arrived.
            int time = -1;
            Action<int> onPing = t => time = t;
            Game.WebTools.OnPing += onPing;
            GameFixture.Run(() => time >= 0, 30);
            Game.WebTools.OnPing -= onPing;
        }

        [Fact]
        public void AResultNoReaderOfTheChainTakesLeavesTheAccountDataAsItWas()
        {
            var account = new com.VelteRel.Account.Account(UnityWebController.WebController);
            // Null means still waiting; any of the three callbacks sets it, so one variable tracks
            // whichever step is in flight.
            bool? done = null;
            account.OnAuthorized += required => done = true;
            account.OnGotData += ok => done = ok;
            account.OnUpdateAccount += ok => done = ok;
            account.Authorize("", "Unrenamed", "", "", "{}");
            GameFixture.Run(() => done != null);
            done = null;
            account.GetAccountData();
            GameFixture.Run(() => done != null);

            done = null;
            // The update completes, but the assert below expects Data.Nickname to stay
            // "Unrenamed". Only the following GetAccountData call brings "Renamed" into Data.
            account.UpdateAccount("Renamed");
            GameFixture.Run(() => done != null);
            Assert.Equal("Unrenamed", account.Data.Nickname);
            done = null;
            account.GetAccountData();
            GameFixture.Run(() => done != null);

            Assert.Equal("Renamed", account.Data.Nickname);
        }
    }
}
