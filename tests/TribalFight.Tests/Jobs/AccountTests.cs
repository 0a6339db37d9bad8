/*
 * Drives the booted game through its account flows against the GameServer the shared fixture
 * started: registration, log-in by saved uid, Facebook sign-in and linking, offline play, profile
 * loading, renaming, logging out, pinging, kept settings and the older account API. Each test
 * builds the scene objects it needs by hand with GameFixture.Part, calls the method a button or
 * window would call, then pumps frames with GameFixture.Run until an event or a level change shows
 * the server answered. Every test shares one game session and they run one at a time, so the
 * identity, profile, level and PlayerPrefs one test leaves are what the next one starts from.
 * Expected amounts such as 1000 silver and 100 gold are the server's default ServerSettings
 * values.
 */
using System;
using com.VelteRel;
using com.VelteRel.Account.Data;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Sessions;
using com.VelteRel.Web;
using Facebook;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    /// <summary>
    /// The "game" collection gives each test the one GameFixture instance, so all of them play in
    /// the session its boot made.
    /// </summary>
    [Collection("game")]
    public class AccountTests : IDisposable
    {
        private readonly GameFixture _game;

        /// <summary>
        /// xUnit passes in the collection's fixture; the tests use it only for the server's Url.
        /// </summary>
        public AccountTests(GameFixture game)
        {
            _game = game;
        }

        /// <summary>The switches these jobs flip for the whole game go back to how the host starts it.</summary>
        public void Dispose()
        {
            // Runs after every test, because xUnit builds a new instance of the class per test; J7
            // turns offline mode on and J12 switches the language, and without this the following
            // tests would inherit both.
            Game.IsOfflineMode = false;
            TutorialsManager.I.Unavaliable();
            Localization.language = "English";
        }

        /// <summary>The authorization screen as its scene holds it, after its Start.</summary>
        internal static AuthorizationScreen Screen()
        {
            var screen = new GameObject("AuthorizationScreen").AddComponent<AuthorizationScreen>();
            // The widget is set before any frame runs, so the screen's Start already finds it in
            // place.
            screen.HourglassWaitingWidget = GameFixture.Part<HourglassWaitingWidget>(screen);
            // A few frames of 1/30 s let Start run before the test calls the screen.
            GameFixture.Wait(0.1f);
            return screen;
        }

        /// <summary>The settings window as its prefab holds it, after its Start.</summary>
        private static WindowSound Settings()
        {
            var window = new GameObject("WindowSound").AddComponent<WindowSound>();
            window.tgl_Sound = GameFixture.Part<UIToggle>(window);
            window.tgl_Music = GameFixture.Part<UIToggle>(window);
            window.sld_Sound = GameFixture.Part<UISlider>(window);
            window.sld_Music = GameFixture.Part<UISlider>(window);
            window.soundONOFF = GameFixture.Part<UILabel>(window);
            window.musicONOFF = GameFixture.Part<UILabel>(window);
            window.fbAutButton = GameFixture.Part<UIButton>(window);
            window.LogOutButton = GameFixture.Part<UIButton>(window);
            window.fbWidget = GameFixture.Part<FBSettingWidget>(window);
            // The Facebook user-name label hangs under the widget, where J6 reads it from a
            // freshly built window.
            window.fbWidget.FB_userName = GameFixture.Part<UILabel>(window.fbWidget);
            GameFixture.Wait(0.1f);
            return window;
        }

        [Fact]
        public void J1_TheServerSettingIsTheAddressTheManagersAreAnsweredFrom()
        {
            // BaseUrl is compared as a Uri built from the same string Program.Boot was given, so a
            // trailing slash or case difference does not fail it.
            Assert.Equal(new Uri(_game.Url), UnityWebController.BaseUrl);

            GameFixture.NewPlayer("Chooser");
            // The catalog comes in its own request after sign-in, so the test waits for it before
            // looking for a product.
            GameFixture.Run(() => Game.Purchase.Catalog.Count > 0);

            Assert.Equal("Chooser", Game.Profile.Data.Nickname);
            Assert.Equal(1000, MoneyManager.I.Get(CurrencyType.Silver));
            // "gold_pack_100" is the ExtId of the first default GoldPack, so the catalog's
            // ProductId carries the pack's ExtId rather than its Id "gold100".
            Assert.Contains(Game.Purchase.Catalog, p => p.ProductId == "gold_pack_100");
        }

        [Fact]
        public void J2_BothVersionChecksAcceptTheClientsVersion()
        {
            // Null means not answered yet, which keeps a false answer apart from no answer.
            bool? sessions = null, control = null;
            // Counts every Completed raise, so a check that answered twice would show as more than
            // one.
            int answers = 0;
            // Sessions and ControlVersion are two separate checks; both ask about version "1"
            // against a server whose MinVersion is "0".
            var check = new Sessions(UnityWebController.WebController);
            check.OnCheckVersion += ok => sessions = ok;
            check.CheckVersion("1");
            var controlVersion = new GameObject("SelectServerScreen").AddComponent<ControlVersion>();
            controlVersion.Completed += ok =>
            {
                control = ok;
                answers++;
            };
            controlVersion.SetBaseUrl(_game.Url);
            controlVersion.CheckVersion("1");

            GameFixture.Run(() => sessions != null && control != null);
            // Half a second more of frames gives a repeated Completed raise time to show in
            // answers before the second check starts.
            GameFixture.Wait(0.5f);
            // The first result is kept because control is cleared for the next check.
            bool accepted = control.Value;
            // A check that cannot reach its server answers too, as not accepted.
            control = null;
            // Nothing is expected to listen on loopback port 1, so this check cannot reach a
            // server.
            controlVersion.SetBaseUrl("http://127.0.0.1:1");
            controlVersion.CheckVersion("1");
            GameFixture.Run(() => control != null);

            Assert.True(sessions);
            Assert.True(accepted);
            Assert.False(control);
            // Exactly two answers: one per check, and none repeated during the half-second wait.
            Assert.Equal(2, answers);
        }

        [Fact]
        public void J3_RegisterSavesTheUidLoadsTheProfileAndLeavesAuthorization()
        {
            GameFixture.NewPlayer("Newcomer");

            // An empty IDENTITY here would mean the registration's answer left no identity set.
            Assert.NotEqual("", DAOBase.IDENTITY);
            Assert.True(GameSession.I.Data.IsRegistered);
            Assert.NotEqual("1", PlayerPrefs.GetString("ProfileUID"));
            Assert.Equal("Newcomer", Game.Profile.Data.Nickname);
            // Registration may end in either level, so the test accepts both.
            Assert.Contains(Application.loadedLevelName, new[] { "TutorialMap", "Main" });
            // Waiting for the catalog lets its request finish inside this test instead of landing
            // during the next one.
            GameFixture.Run(() => Game.Purchase.Catalog.Count > 0);
        }

        [Fact]
        public void J4_LogInWithTheSavedUidLoadsThatPlayersProfile()
        {
            GameFixture.NewPlayer("Returning");
            string identity = DAOBase.IDENTITY;
            Application.LoadLevel("Authorization");
            // With IDENTITY emptied and the profile reset, a "Returning" nickname afterwards can
            // only come from a fresh log-in with the uid kept in PlayerPrefs.
            DAOBase.IDENTITY = "";
            Game.Profile.Data.Reset();

            Screen().Authorize();
            GameFixture.Run(() => Application.loadedLevelName != "Authorization");

            Assert.Equal(identity, DAOBase.IDENTITY);
            Assert.Equal("Returning", Game.Profile.Data.Nickname);
        }

        [Fact]
        public void J5_FacebookLogInRefusedWhileLoggedOutThenReachesTheTokensAccount()
        {
            // The boot raised the init event a saved Facebook player's start waits for.
            Assert.True(GameFixture.FacebookIsInit);
            // The identity left by earlier tests must survive the refused Facebook sign-in
            // unchanged.
            string identity = DAOBase.IDENTITY;
            Application.LoadLevel("Authorization");
            // Builds the message prefab the refusal shows, which GameFixture.Message then reads.
            GameFixture.Windows();
            var screen = Screen();

            // No successful Facebook log-in is queued yet, so this attempt is refused.
            screen.AuthorizeFacebook();
            GameFixture.Run(() => GameFixture.Message() != null);

            Assert.Equal("social sign-in is not logged in", GameFixture.Message());
            // The screen lets its buttons be pressed again after the refusal.
            Assert.True(screen._canPressButton);
            Assert.Equal(identity, DAOBase.IDENTITY);
            Assert.Equal("Authorization", Application.loadedLevelName);

            // Arms only the next Facebook log-in, with user "5" and this token; the "Player"
            // nickname checked below shows a new account was made for it.
            FB.SucceedNextLogin("5", "token-of-J5");
            screen.AuthorizeFacebook();
            GameFixture.Run(() => Application.loadedLevelName != "Authorization");
            identity = DAOBase.IDENTITY;
            Assert.Equal(SocialType.Facebook, GameSession.I.Data.UseSocial);
            Assert.StartsWith("Player", Game.Profile.Data.Nickname);
            Assert.Equal(identity, Game.Profile.Data.Id);

            // A second sign-in with the same token, from a cleared screen, must reach the same
            // identity.
            Assert.Equal(identity, FacebookLogIn("token-of-J5"));
        }

        /// <summary>A Facebook sign-in from a new authorization screen with the given token; the identity it reaches.</summary>
        internal static string FacebookLogIn(string token)
        {
            Application.LoadLevel("Authorization");
            DAOBase.IDENTITY = "";
            // The user id "fb-user" differs from the one the account was made with, so the
            // identity reached depends on the token and IDENTITY, emptied just before, can only be
            // set by this sign-in.
            FB.SucceedNextLogin("fb-user", token);
            Screen().AuthorizeFacebook();
            GameFixture.Run(() => Application.loadedLevelName != "Authorization");
            return DAOBase.IDENTITY;
        }

        [Fact]
        public void J6_LinkingFacebookGivesTheTokenToTheCurrentAccount()
        {
            GameFixture.NewPlayer("Linker");
            string identity = DAOBase.IDENTITY;
            var settings = Settings();
            bool linked = false;
            Action onLinked = () => linked = true;
            // OnRegistred signals that linking finished; the handler is removed afterwards so
            // later tests do not set this local.
            GameSession.I.OnRegistred += onLinked;

            // The third argument is the name the settings widget shows once linked.
            FB.SucceedNextLogin("6", "token-of-J6", "Lin Ker");
            // Called on a registered player, so it links Facebook to the current account instead
            // of signing into another; the unchanged identity below proves it.
            settings.FBAutorization();
            GameFixture.Run(() => linked);
            GameSession.I.OnRegistred -= onLinked;

            Assert.Equal(SocialType.Facebook, GameSession.I.Data.UseSocial);
            // A new window is built so the label shows what its Start reads after linking.
            Assert.Equal("Lin Ker", Settings().fbWidget.FB_userName.text);
            Assert.Equal(identity, DAOBase.IDENTITY);
            // The linked token now signs into Linker's account.
            Assert.Equal(identity, FacebookLogIn("token-of-J6"));
            Assert.Equal("Linker", Game.Profile.Data.Nickname);
        }

        [Fact]
        public void J7_PlayOfflineGoesToMainWithoutTutorials()
        {
            Application.LoadLevel("Authorization");

            // The asserts follow with no frames run, so the flags and the switch to Main happen
            // within the call.
            Screen().Offline();

            Assert.True(Game.IsOfflineMode);
            Assert.False(TutorialsManager.I.IsAvaliable);
            Assert.Equal("Main", Application.loadedLevelName);
        }

        [Fact]
        public void J8_TheProfileAndProgressReplaceWhatThePlayerHeldLocally()
        {
            GameFixture.NewPlayer("Profiled");
            bool finished = false;
            TutorialsManager.I.GeTutorialById("1").OnTutorialDone += () => finished = true;
            // Tutorial 1 is finished through the server and waited for, so the server keeps it as
            // done.
            TutorialsManager.I.GeTutorialById("1").Done();
            GameFixture.Run(() => finished);
            // A new tutorial manager forgets the local done flag, so IsDone below can only come
            // back from the server.
            TutorialsManager.I.NewTutorialManager();
            TutorialsManager.I.Init(UnityWebController.WebController);
            // Each of these local changes contradicts the server's data, so each assertion below
            // shows that value was replaced by the load.
            Team.I[CharacterType.TigerBlue].Lock();
            Team.I[CharacterType.Wolf].Unlock();
            ItemsManager.I.Items.Get(1).Unlock();
            MoneyManager.I.Set(CurrencyType.Gold, 0);
            var progress = LadderProgressManager.I.GetProgress(CharacterType.TigerBlue);
            progress.SetCurrentlyStep(1);

            int loaded = 0;
            Game.LoadProfileData(() => loaded++);
            // Waits for both the continuation and the ladder step going back to 0, since they may
            // arrive in different frames.
            GameFixture.Run(() => loaded > 0 && progress.CurrentlyStepIndex == 0);
            // A later refresh of the profile, as after an enrolled purchase, runs the load's continuation no more.
            bool refreshed = false;
            Action onRefreshed = () => refreshed = true;
            Game.Profile.OnData += onRefreshed;
            Game.Profile.GetData();
            GameFixture.Run(() => refreshed);
            Game.Profile.OnData -= onRefreshed;

            // Still one: the refresh above did not run the load's continuation a second time.
            Assert.Equal(1, loaded);
            Assert.Equal("Profiled", Game.Profile.Data.Nickname);
            Assert.Equal(1000, MoneyManager.I.Get(CurrencyType.Silver));
            Assert.Equal(100, MoneyManager.I.Get(CurrencyType.Gold));
            Assert.False(Team.I[CharacterType.TigerBlue].IsLocked);
            Assert.True(Team.I[CharacterType.TigerBlue].IsAvailable);
            Assert.True(Team.I[CharacterType.Wolf].IsLocked);
            Assert.True(ItemsManager.I.Items.Get(1).IsLocked);
            Assert.True(TutorialsManager.I.GeTutorialById("1").IsDone);
            Assert.Equal(0, progress.CurrentlyChapterIndex);
            Assert.Equal(0, progress.CurrentlyLadderIndex);
        }

        [Fact]
        public void J9_RenameChangesTheNicknameTheServerHolds()
        {
            GameFixture.NewPlayer("Before");
            bool renamed = false;

            new WindowChangeNicknameArg().SetNickname("After", () => renamed = true);
            GameFixture.Run(() => renamed);
            // Clearing the local nickname makes "After" reachable only from the server's answer.
            Game.Profile.Data.Reset();
            Game.Profile.GetData();
            GameFixture.Run(() => Game.Profile.Data.Nickname == "After");
        }

        [Fact]
        public void J10_LogOutResetsTheSessionClearsPrefsAndLoadsAuthorization()
        {
            GameFixture.NewPlayer("Leaving");
            GameFixture.Windows();
            // Mute is turned on so the log-out's reset of settings can be seen.
            GameSettingsManager.IsMuteMusic = true;
            string identity = DAOBase.IDENTITY;

            Settings().LogOut();
            // Log-out asks for confirmation in a WindowDialog; OnYesClicked confirms it.
            UnityEngine.Object.FindObjectOfType<WindowDialog>().OnYesClicked();
            GameFixture.Run(() => Application.loadedLevelName == "Authorization");
            WebError refused = null;
            Action<WebError> onRefused = e => refused = e;
            Game.WebTools.OnPingFaild += onRefused;
            // The old identity is put back and a ping sent with it; the server's
            // authenticationFailure shows the log-out ended that session on the server too.
            DAOBase.IDENTITY = identity;
            Game.WebTools.GetPing();
            GameFixture.Run(() => refused != null);
            Game.WebTools.OnPingFaild -= onRefused;

            Assert.False(GameSession.I.Data.IsRegistered);
            Assert.False(PlayerPrefs.HasKey("ProfileUID"));
            Assert.False(GameSettingsManager.IsMuteMusic);
            Assert.True(Team.I[CharacterType.TigerBlue].IsLocked);
            Assert.Equal(CharacterType.TigerBlue, Team.I.CurrentCharacter.Type);
            Assert.Equal("api.authenticationFailure", refused.Name);
            // The tests after this one play on a live session.
            GameFixture.NewPlayer("Back");
        }

        [Fact]
        public void J11_GameSendsThePingAfterItsSixtySeconds()
        {
            GameFixture.NewPlayer("Pinger");
            int time = -1;
            Action<int> onPing = t => time = t;
            Game.WebTools.OnPing += onPing;
            float start = Time.time;

            // The ping comes after sixty seconds of game time, about 1800 frames of 1/30 s; each
            // frame also sleeps 2 ms, so 30 s of wall time leaves room.
            GameFixture.Run(() => time >= 0, 30);
            Game.WebTools.OnPing -= onPing;

            // Start is read just after registration; one second over sixty allows for the frames
            // registration itself used.
            Assert.True(Time.time - start <= 61);
            Assert.True(time > 0);
            Assert.True(Game.NetworkHelper.CurentPing > 0);
        }

        [Fact]
        public void J12_LanguageSoundAndMusicAreKeptInPlayerPrefs()
        {
            var settings = Settings();
            // The control's value is set and its handler then called by hand, as the control's
            // callback would.
            settings.tgl_Sound.value = true;
            settings.SoundOnOFF();
            settings.sld_Music.value = 0.25f;
            settings.OnMusicChange();
            // The selector is added on a LocaleLoader's object, as the scene holds them.
            new GameObject("LocaleLoader").AddComponent<LocaleLoader>().gameObject.AddComponent<LocaleSelector>().SetRussian();
            // The next start loads the language kept.
            new GameObject("LocaleLoader").AddComponent<LocaleLoader>();

            // A new window shows what was kept, as its Start reads the controls back.
            var reopened = Settings();

            Assert.True(reopened.tgl_Sound.value);
            Assert.Equal(0.25f, reopened.sld_Music.value);
            // The sound toggle set to true is kept as "mute", so its on state means sound off.
            Assert.Equal("mute", PlayerPrefs.GetString("MuteSound"));
            Assert.Equal("Russian", PlayerPrefs.GetString("Language"));
            Assert.Equal(LanguageName.Russian, LocalizationManager.Language);
            Assert.Equal("Authorization", Application.loadedLevelName);
        }

        [Fact]
        public void J13_TheOldAccountApiAnswersAndFillsTheAccountData()
        {
            // The older Account class raises its own events; each handler sets done so one helper
            // can wait for any call.
            var account = new com.VelteRel.Account.Account(UnityWebController.WebController);
            bool? done = null;
            account.OnRegistred += (confirmByMail, refTimeLife) => done = true;
            account.OnAuthorized += required => done = true;
            account.OnAuthorizedFaild += error => done = false;
            account.OnGotShopItems += ok => done = ok;
            account.OnGotData += ok => done = ok;
            account.OnBuyShopItems += id => done = true;
            account.OnChangeEquippedItems += ids => done = true;
            account.OnChangeWeapon += id => done = true;
            account.OnExchange += ok => done = ok;
            // Clears done, sends, waits for any event and requires it to report true, so a call
            // answered with false fails the test.
            Action<Action> call = send =>
            {
                done = null;
                send();
                GameFixture.Run(() => done != null);
                Assert.True(done);
            };

            call(() => account.Register("Oldtimer", "old@example.org", "secret", "secret", "", "{}"));
            string identity = DAOBase.IDENTITY;
            done = null;
            // A wrong password is expected to raise OnAuthorizedFaild, which sets done false.
            account.Authorize("old@example.org", "", "wrong", "", "{}");
            GameFixture.Run(() => done != null);
            Assert.False(done);
            call(() => account.Authorize("old@example.org", "", "secret", "", "{}"));
            Assert.Equal(identity, DAOBase.IDENTITY);
            call(account.GetAccountData);
            call(account.GetShopItems);
            // The first shop item is the one bought, equipped and checked for the rest of the
            // test.
            string item = account.Data.ShopItems[0].ItemId;
            call(() => account.BuyShopItem(item, PurchaseTypeEnum.oneDaySilver));
            call(() => account.ChangeEquippedItemsRequest(new[] { item }));
            call(() => account.ChangeWeaponRequest("club"));
            call(() => account.Exchange(100));
            done = null;
            // SetPvEReward raises no event, so done is cleared here and set only by the
            // account-data request below.
            account.SetPvEReward(50, new[] { new WeaponBag { battleCount = 3, weaponId = "club" } });
            // The reward raises no event; the account data is asked for until the DAO is free to send it.
            GameFixture.Run(() =>
            {
                account.GetAccountData();
                return done != null;
            });

            Assert.Equal("Oldtimer", account.Data.Nickname);
            Assert.Equal(DAOBase.IDENTITY, account.Data.Identity);
            // 1150 is the coin total expected from start money, the exchange and the PvE reward
            // before the item's one-day silver price is taken off.
            Assert.Equal(1150 - account.Data.ShopItems[0].OneDaySilverPrice, account.Data.Coins);
            Assert.Equal(99, account.Data.Real);
            Assert.Equal(new[] { item }, account.Data.UserOwnedItems);
            Assert.Equal(new[] { item }, account.Data.ActiveItems);
            Assert.Equal("club", Assert.Single(account.Data.ActiveWeapons).weaponId);

            // A social sign-in: with no token it is refused; the same token reaches the same account.
            account.OnOauthLogin += required => done = true;
            // The refused sign-in still raises an event that sets done true, so call passes; the
            // unchanged IDENTITY is what shows it was refused.
            call(() => account.OauthLogin("", "13", "", SocialPlatformType.fb, "{}"));
            Assert.Equal(identity, DAOBase.IDENTITY);
            call(() => account.OauthLogin("token-of-J13", "13", "", SocialPlatformType.fb, "{}"));
            string social = DAOBase.IDENTITY;
            // Signing in again with the same token must land on the same social identity, which
            // differs from the one made by registering.
            call(() => account.OauthLogin("token-of-J13", "13", "", SocialPlatformType.fb, "{}"));
            Assert.NotEqual(identity, social);
            Assert.Equal(social, DAOBase.IDENTITY);
        }
    }
}
