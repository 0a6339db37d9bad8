/*
 * Exercises the platform's online services against the game server stub: friends, the notification
 * long poll, matching with bets and friend invitations, battle results, duels, rating, arenas,
 * configurations and the account's registration id. Tests switch players with
 * GameFixture.NewPlayer or the Online helpers, so one test can play both sides of a request. Each
 * step waits on its model's event through GameFixture.Run before the next acts on the result.
 * Online gathers those waits and the bare main menu. Recorded wraps the game's web controller and
 * keeps each request, so a test can wait for all the answers and then check every response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using com.VelteRel;
using com.VelteRel.BattleServer;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Duels.Data;
using com.VelteRel.Friends.Data;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Matching;
using com.VelteRel.Notification.Data.Events;
using com.VelteRel.Web;
using GameServerStub;
using UnityEngine;
using Xunit;
using AccountModel = com.VelteRel.Account.Account;
using ArenaModel = com.VelteRel.Arena.Arena;
using DuelsModel = com.VelteRel.Duels.Duels;
using MatchingModel = com.VelteRel.Matching.Matching;
using RatingModel = com.VelteRel.Rating.Rating;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class PlatformTests
    {
        private readonly GameFixture _game;

        public PlatformTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void J41_FriendsAreFoundAskedApprovedAndRemovedThroughTheFriendWidgets()
        {
            GameFixture.NewPlayer("Xena41");
            string xenaUid = Online.Uid;
            // Two players are made. The second stays logged in and is the one who searches and
            // asks.
            GameFixture.NewPlayer("Yann41");
            var window = new WindowFriendsArg(Online.Menu());
            Friend found = null;
            window.SearchForFriends("Xena41", f => found = f);
            GameFixture.Run(() => found != null);
            bool asked = false;
            // Adding from the found-friend widget sends the request; after a refresh the asker
            // holds it as pending.
            new WindowFoundFriendWidgetArg(found, window.MainScreen, f => asked = true, null).Add();
            GameFixture.Run(() => asked);
            Online.Refresh(window);
            Assert.Equal(xenaUid, Assert.Single(window.GetFriends(FriendState.pending)).Id);

            // Logs in as the first player, who holds the same friendship as waiting, with the
            // request counter at 1.
            Online.Login(xenaUid);
            Online.Refresh(window);
            var request = Assert.Single(window.GetFriends(FriendState.waiting));
            Assert.Equal("Yann41", request.Nickname);
            Assert.Equal(1, new FriendRequestCountWidgetArg().Count);
            // Accepting turns the request approved and brings the counter back to 0.
            new WindowFriendRequestWidgetArg(request, window.MainScreen, null, null).Accept();
            GameFixture.Run(() => request.State == FriendState.approved);
            Assert.Equal(0, new FriendRequestCountWidgetArg().Count);
            new WindowDeleteFriendArg(request, null).Delete();
            // Deletion is done once the friend data no longer holds the id. The refreshed list
            // then has no approved friend.
            GameFixture.Run(() => !Game.Friends.Data.Has(request.Id));
            Online.Refresh(window);
            Assert.Empty(window.GetFriends(FriendState.approved));
        }

        [Fact]
        public void J42_TheLongPollStartsAtSignInHandsItsEventsToTheChainAndStopsOnAuthenticationFailure()
        {
            GameFixture.NewPlayer("Quinn42");
            // The first player's identity is kept so the stub can act as that player after the
            // session has moved on.
            string quinn = DAOBase.IDENTITY;
            Online.Expire();
            GameFixture.NewPlayer("Ruth42");

            // Through the stub, the kept identity creates a friendship naming the current player's
            // uid. This must reach the current player as exactly one event through the poll.
            Shop.Server(_game, "/api/v1/friends", "createFriendship", ",\"friendId\":\"" + Online.Uid + "\"", quinn);
            GameFixture.Run(() => Game.Notifications.Data.Num == 1);
            // The chain has had the event and it has left the queue.
            Assert.Equal(0, Game.Notifications.Data.Count);
            Online.Expire();
            // Once the session expires, the event count reads 0 again.
            Assert.Equal(0, Game.Notifications.Data.Num);

            // Signed in again with that event acknowledged, she gets the next one once.
            GameFixture.SignIn(() =>
            {
                // The new sign-in goes through the Authorization scene's screen.
                Application.LoadLevel("Authorization");
                AccountTests.Screen().Authorize();
            });
            Shop.Server(_game, "/api/v1/friends", "cancelFriendship", ",\"friendId\":\"" + Online.Uid + "\"", quinn);
            GameFixture.Run(() => Game.Notifications.Data.Num == 1);
            // A further wait of 1.5 past the event's arrival gives the poll time to deliver it
            // again. A repeat delivery would show as a count of 2.
            DateTime polled = DateTime.UtcNow.AddSeconds(1.5);
            GameFixture.Run(() => DateTime.UtcNow > polled);
            Assert.Equal(1, Game.Notifications.Data.Num);
            Assert.Equal(0, Game.Notifications.Data.Count);
        }

        [Fact]
        public void J43_MatchingWithABetPollsUntilStartedAndJoinsTheBattleServer()
        {
            GameFixture.NewPlayer("Sam43");
            // Uses bet "1". Online.Bets fetches the bet configuration first if none is loaded.
            var matching = new WindowMatchingArg(Online.Menu(), Online.Bets().Get("1"));

            matching.EnterMatching();
            // Waits up to 20 for the battle map that the started match loads.
            GameFixture.Run(() => Application.loadedLevelName == "map8", 20);

            var battle = Game.Matching.Data.ConnectionInfo;
            var settings = new ServerSettings();
            Assert.Equal(MatchingStatus.started, matching.Status);
            Assert.NotNull(battle.BattleId);
            // The connection's battle id is the one BCManager joins, and its host and port are the
            // stub's battle settings.
            Assert.Equal(battle.BattleId, BCManager.BattleId);
            Assert.Equal(settings.BattleHost, battle.Host);
            Assert.Equal(settings.BattlePort, battle.Port);
        }

        [Fact]
        public void J44_AFriendInvitedFromTheListGetsTheInvitationFromThePollAcceptsBidsAndApprovesAndBothEnterOneBattleWhoseResultNamesTheLoser()
        {
            string lea = null;
            // The first player signs in with a token and is kept by identity so the stub can act
            // as that player.
            GameFixture.SignIn(() => lea = AccountTests.FacebookLogIn("token-of-Lea44"));
            string leaUid = Online.Uid;
            // Online.SignIn expires the running session first, so the old player's poll has
            // stopped before the new sign-in.
            Online.SignIn("token-of-Max44");
            string maxUid = Online.Uid, max = DAOBase.IDENTITY, maxName = Game.Profile.Data.Nickname;
            var menu = Online.Menu();
            // The second player asks for friendship, and the stub approves it as the first player.
            Online.AskFriend(leaUid);
            Shop.Server(_game, "/api/v1/friends", "approveFriendship", ",\"friendId\":\"" + maxUid + "\"", lea);
            var friends = new WindowFriendsArg(menu);
            Online.Refresh(friends);
            string code = null;
            bool accepted = false, bid = false, approved = false, declined = false, got = false;
            Game.Matching.OnGotInvitationCode += c => code = c;
            var invitation = new WindowMatchingFriendOutArg(leaUid, menu);
            GameFixture.Run(() => code != null);
            Game.Matching.OnDecline += () => declined = true;
            // The first invitation is declined to check that matching falls back to none. The code
            // is then cleared and a second invitation is sent from the approved friend's widget.
            invitation.Decline();
            GameFixture.Run(() => declined);
            Assert.Equal(MatchingStatus.none, Game.Matching.Data.Status);
            code = null;
            new WindowFriendApprovedWidgetArg(Assert.Single(friends.GetFriends(FriendState.approved)), menu, null, null).Play();
            GameFixture.Run(() => code != null);

            Online.SignIn("token-of-Lea44");
            menu = Online.Menu();
            // A bare invitation-window prefab with two player widgets is registered with a windows
            // factory so the polled invitation can open it. The prefab stays inactive, and
            // FindObjectOfType skips inactive objects, so the loop can only find the instance the
            // factory opened; it waits until that instance has its Parameter.
            var prefab = new GameObject("WindowMatchingFriendIn").AddComponent<WindowMatchingFriendIn>();
            prefab.gameObject.SetActive(false);
            prefab.Players = new List<PlayerWidget> { GameFixture.Part<PlayerWidget>(prefab), GameFixture.Part<PlayerWidget>(prefab) };
            new GameObject("Windows").AddComponent<NGUIWindowsFactory>().WindowPrefabs = new List<UiWindow> { prefab };
            WindowMatchingFriendIn window = null;
            GameFixture.Run(() => (window = UnityEngine.Object.FindObjectOfType<WindowMatchingFriendIn>()) != null && window.Parameter != null);
            Assert.Equal(maxUid, window.Parameter.FriendId);
            var state = Game.Matching.Data.BiddingState;
            var bets = Game.Configurations.Data.Bets;
            Game.Matching.OnAccept += () => accepted = true;
            window.Accept();
            GameFixture.Run(() => accepted);
            // Accepting sets the bid to the value of bet "1".
            Assert.Equal(bets.Get("1").Value, state.Bid);
            var bet = new WindowMatchingBetArg(maxUid, code, false, state, menu);
            Game.Matching.OnBid += () => bid = true;
            bet.OfferOtherBet();
            GameFixture.Run(() => bid);
            // Offering another bet raises the bid by one, so a bet of 50 reads 51, with the
            // bidding and ready flags set.
            Assert.Equal(new[] { bets.Get("1").Value + 1, 1, 1, 0 }, Online.Bidding(state));
            // Disproving clears ready. The bid is then set to 60 directly, which raises the bid
            // flag again.
            bet.DisproveBet();
            GameFixture.Run(() => !state.Ready);
            bid = false;
            bet.SetBid(60);
            GameFixture.Run(() => bid);
            Assert.Equal(new[] { 60, 1, 1, 0 }, Online.Bidding(state));
            Game.Matching.OnApproveBet += () => approved = true;
            bet.ApproveBet();
            GameFixture.Run(() => approved);

            // The inviter learns of the friend's bid and approval from the poll.
            Online.SignIn("token-of-Max44");
            GameFixture.Run(() => state.OppReady);
            Assert.Equal(new[] { 60, 1, 0, 1 }, Online.Bidding(state));
            bet = new WindowMatchingBetArg(leaUid, code, true, state, Online.Menu());
            approved = false;
            bet.ApproveBet();
            GameFixture.Run(() => approved);
            Assert.True(bet.Check());
            // The stub enters the first player into matching with the code and is polled as that
            // player until it reports started. Its battle id must be the one the inviter's client
            // holds.
            Shop.Server(_game, "/matcher", "enterMatching", ",\"code\":\"" + code + "\",\"gameId\":\"2\"", lea);
            JsonNode leaStatus = null;
            GameFixture.Run(() => (string)(leaStatus = Shop.Server(_game, "/matcher", "checkStatus", "", lea))["status"] == "started");
            GameFixture.Run(() => Application.loadedLevelName == "map8", 20);
            string battleId = Game.Matching.Data.ConnectionInfo.BattleId;
            Assert.Equal((string)leaStatus["battleId"], battleId);
            Assert.Equal(60, Game.Configurations.Data.Bets.GetCustomBet(CurrencyType.Gold).Value);

            // Tells the stub the battle ended. The second uid given is the one the fetched result
            // names as loser.
            new MatchingModel(UnityWebController.WebController).BattleIsFinished(battleId, leaUid, maxUid, "4", 60, false, BattleType.friend);
            Game.Matching.OnGotBattleResult += () => got = true;
            Game.Matching.GetBattleResult(battleId, 2, 10);
            GameFixture.Run(() => got);
            Assert.Equal(maxName, Game.Matching.Data.BattleResult.LoserName);
        }

        [Fact]
        public void J45_TheBattleResultIsAskedAgainUntilTheBattleServerReportsIt()
        {
            GameFixture.NewPlayer("Tia45");
            // A fresh id that the battle server has no result for, so the first answers read
            // notFound.
            string battleId = Guid.NewGuid().ToString("N");
            bool got = false;
            Game.Matching.OnGotBattleResult += () => got = true;

            Game.Matching.GetBattleResult(battleId, 2, 10);
            GameFixture.Run(() => Game.Matching.Data.StatusSearchBattleResult == "notFound");
            // The result is reported only after notFound has been seen; the asking goes on until
            // the answer comes back ok.
            new MatchingModel(UnityWebController.WebController).BattleIsFinished(battleId, Online.Uid, "", "1", 50, false, BattleType.matching);
            GameFixture.Run(() => got);

            Assert.Equal("ok", Game.Matching.Data.StatusSearchBattleResult);
            Assert.Equal("Tia45", Game.Matching.Data.BattleResult.WinnerName);
        }

        [Fact]
        public void J46_ADuelIsSentAcceptedReadiedReadAndCancelled()
        {
            GameFixture.NewPlayer("Vera46");
            string veraUid = Online.Uid;
            var duels = new DuelsModel(UnityWebController.WebController);
            Duel sent = null;
            // The ?? keeps the first duel the event reports and ignores any later ones.
            duels.OnSendDuel += d => sent = sent ?? d;
            duels.SendDuel(1, "2030-01-01 12:00:00");
            GameFixture.Run(() => sent != null);
            Assert.Equal(DuelState.pending, sent.State);

            GameFixture.NewPlayer("Walt46");
            string waltUid = Online.Uid;
            var other = new DuelsModel(UnityWebController.WebController);
            Online.Refresh(other);
            // The receiving player sees the same duel as its request.
            Assert.Equal(sent.Id, other.Data.GetHasDuelRequest().Id);
            bool approved = false, accepted = false;
            Duel ready = null, cancelled = null;
            other.OnApproveDuel += () => approved = true;
            other.ApproveDuel(sent.Id);
            GameFixture.Run(() => approved);
            other.OnGotAcceptedDuelList += () => accepted = true;
            other.GetAcceptedDuelList();
            GameFixture.Run(() => accepted);
            Assert.Equal("Vera46", other.Data.GetAcceptedDuel(sent.Id).Nickname);
            other.OnReadyForDuel += d => ready = d;
            other.ReadyForDuel(sent.Id, true);
            GameFixture.Run(() => ready != null);

            Online.Login(veraUid);
            Online.Refresh(duels);
            Assert.Equal(DuelState.approved, duels.Data.GetDuel(sent.Id).State);
            duels.ReadDuelLoss(sent.Id);
            // The condition fetches the list again on each pass, so the wait ends once a fetched
            // list no longer holds the read duel.
            GameFixture.Run(() =>
            {
                duels.GetDuelList();
                return !duels.Data.Has(sent.Id);
            });

            Online.Login(waltUid);
            Online.Refresh(other);
            other.OnCanceledDuel += d => cancelled = d;
            // Cancelling drops the duel from the data and from the accepted list.
            other.CancelDuel(sent.Id);
            GameFixture.Run(() => cancelled != null);
            Assert.False(other.Data.Has(sent.Id));
            accepted = false;
            other.GetAcceptedDuelList();
            GameFixture.Run(() => accepted);
            Assert.Null(other.Data.GetAcceptedDuel(sent.Id));
        }

        [Fact]
        public void J47_TheRatingOfAPeriodListsThePlayerAtItsOwnPlace()
        {
            GameFixture.NewPlayer("Rita47");
            var rating = new RatingModel(UnityWebController.WebController);
            com.VelteRel.Rating.Data.RatingData data = null;
            rating.OnRating += r => data = r;

            rating.GetRating(com.VelteRel.Rating.Period.month);
            GameFixture.Run(() => data != null);

            Assert.Equal(com.VelteRel.Rating.Period.month, data.Period);
            // Single fails unless the player is listed exactly once.
            var me = data.PublicRatingList.Single(r => r.UserId == Online.Uid);
            Assert.Equal("Rita47", me.UserName);
            Assert.Equal(data.CurrentUserRating.Place, me.Place);
            Assert.Equal(0, data.CurrentUserRating.WinCount);
        }

        [Fact]
        public void J48_AnArenaIsCreatedListedJoinedReadiedLeftAndClosed()
        {
            GameFixture.NewPlayer("Nina48");
            string ninaUid = Online.Uid;
            // Arena calls go through Recorded so each answer can be waited for and every response
            // checked at the end.
            var web = new Recorded();
            var arena = new ArenaModel(web);
            arena.GetParameters();
            GameFixture.Run(() => web.Answered);
            var bet = arena.GetArenaData().bets[0];
            bool created = false;
            arena.OnCreate += ok => created = ok;
            arena.CreateNew(1, bet.id, 100);
            GameFixture.Run(() => created);
            int id = arena.GetArenaData().myArenaId;
            var listed = Online.Arenas(arena, bet.currency).Single(a => a.arenaId == id);
            Assert.Equal(new[] { bet.id, 100 }, new[] { listed.betId, listed.arenaHp });

            GameFixture.NewPlayer("Omar48");
            // The second player selects, readies and leaves the arena the first made, each call
            // answered before the next starts.
            foreach (Action call in new Action[] { () => arena.Select(id), () => arena.ReadyToBattle(id, 1, true), () => arena.Exit(id) })
            {
                call();
                GameFixture.Run(() => web.Answered);
            }
            // The creator logs back in to close the arena.
            Online.Login(ninaUid);
            arena.Close(id);
            GameFixture.Run(() => web.Answered);

            // The method name is the failure message for any response that was not ok.
            Assert.All(web.Sent, r => Assert.True(r.Response.Ok, r.Method));
            Assert.DoesNotContain(Online.Arenas(arena, bet.currency), a => a.arenaId == id);
        }

        [Fact]
        public void J49_ConfigurationsBringTheBetsDuelSettingsGamesAndExchangeRate()
        {
            GameFixture.NewPlayer("Ivo49");
            var configurations = Game.Configurations;
            var settings = new ServerSettings();
            bool bets = false, duels = false, games = false, rate = false;
            configurations.OnGotBets += () => bets = true;
            configurations.OnGotBetsForDuels += () => duels = true;
            configurations.OnGotGameList += () => games = true;
            configurations.OnGotExchangeRate += () => rate = true;

            // Each fetch waits on its own event before the next starts.
            configurations.GetBetConfiguration();
            GameFixture.Run(() => bets);
            configurations.GetDuelsSettingsConfiguration();
            GameFixture.Run(() => duels);
            configurations.GetGameList();
            GameFixture.Run(() => games);
            configurations.GetExchangeRate();
            GameFixture.Run(() => rate);

            var data = configurations.Data;
            // The stub's third bet is the silver custom bet, its second is among the duel bets,
            // and its first game is the game list's only entry.
            Assert.Equal(settings.Bets[2].Id, data.Bets.GetCustomBet(CurrencyType.Silver).Id);
            Assert.Equal(settings.Bets[1].Value, data.BetsForDuels.Get(settings.Bets[1].Id).Value);
            Assert.Equal(settings.DuelPeriod, data.PeriodForDuels);
            Assert.Equal(settings.Games[0].Name, Assert.Single(data.GameList).GameName);
            Assert.Equal((float)settings.ExchangeRate, data.ExchangeRate.Value);
        }

        [Fact]
        public void J50_BattleTrainingAndTheApplicationIdAreAnswered()
        {
            GameFixture.NewPlayer("Uma50");
            var web = new Recorded();
            // Nullable, so the wait can tell "no answer yet" from a false answer.
            bool? registered = null;
            var account = new AccountModel(web);
            account.OnRegistrationIdReceived += ok => registered = ok;

            new MatchingModel(web).BattleTraining();
            account.RegistrationIdReceived("push-50");
            GameFixture.Run(() => registered != null && web.Answered);

            Assert.True(registered);
            Assert.All(web.Sent, r => Assert.True(r.Response.Ok, r.Method));
        }
    }

    /// <summary>What the online jobs' tests share: a second login, the main menu, the lists they refresh.</summary>
    internal static class Online
    {
        public static string Uid
        {
            get { return PlayerPrefs.GetString("ProfileUID"); }
        }

        /// <summary>Logs in as another registered player by its uid, through the platform's account model.</summary>
        public static void Login(string uid)
        {
            bool done = false;
            var account = new AccountModel(UnityWebController.WebController);
            // Authorize is given the uid alone; the other fields are empty.
            account.OnAuthorized += required => done = true;
            account.Authorize("", "", "", uid, "");
            GameFixture.Run(() => done);
        }

        /// <summary>Ends the session's identity and waits for the notification poll to stop on it, as after a logout.</summary>
        public static void Expire()
        {
            bool stopped = false;
            Action onStopped = () => stopped = true;
            Game.Notifications.OnAuthenticationFailure += onStopped;
            // Replaces the identity the requests carry with "expired". The wait is for the poll's
            // authentication failure, and the handler comes off afterwards so later expiries start
            // fresh.
            DAOBase.IDENTITY = "expired";
            GameFixture.Run(() => stopped);
            Game.Notifications.OnAuthenticationFailure -= onStopped;
        }

        /// <summary>Signs in with Facebook from the authorization screen after the last session has ended; the tests after play with tutorials off, as the host starts.</summary>
        public static void SignIn(string token)
        {
            Expire();
            GameFixture.SignIn(() => AccountTests.FacebookLogIn(token));
            TutorialsManager.I.Unavaliable();
        }

        /// <summary>The main menu screen, as the Main scene holds it.</summary>
        public static MainScreen Menu()
        {
            // Built inactive so the podium controller is set before MainScreen's Awake and
            // OnEnable run on activation.
            var screen = new GameObject("MainScreen");
            screen.SetActive(false);
            var menu = screen.AddComponent<MainScreen>();
            menu.charPodiumController = screen.AddComponent<CharPodiumController>();
            screen.SetActive(true);
            return menu;
        }

        public static BetList Bets()
        {
            // Fetches the configuration only when no bets are loaded; later calls reuse them.
            if (Game.Configurations.Data.Bets == null)
            {
                bool got = false;
                Game.Configurations.OnGotBets += () => got = true;
                Game.Configurations.GetBetConfiguration();
                GameFixture.Run(() => got);
            }
            return Game.Configurations.Data.Bets;
        }

        public static void AskFriend(string uid)
        {
            bool asked = false;
            Game.Friends.OnCreatedFriendship += f => asked = true;
            Game.Friends.CreateFriendship(uid);
            GameFixture.Run(() => asked);
        }

        /// <summary>Reloads the friend list as the friends window does.</summary>
        public static void Refresh(WindowFriendsArg window)
        {
            bool got = false;
            Game.Friends.OnGotFriendshipList += () => got = true;
            window.GetFriendshipList();
            GameFixture.Run(() => got);
        }

        public static void Refresh(DuelsModel duels)
        {
            bool got = false;
            duels.OnGotDuelList += () => got = true;
            duels.GetDuelList();
            GameFixture.Run(() => got);
        }

        public static com.VelteRel.Arena.ArenaNode[] Arenas(ArenaModel arena, string currency)
        {
            bool got = false;
            // Only an ok list ends the wait.
            arena.OnUpdateList += ok => got = ok;
            arena.GetList(currency);
            GameFixture.Run(() => got);
            return arena.GetArenaData().lists;
        }

        /// <summary>The bidding state as {bid, bidding, ready, oppReady}.</summary>
        public static int[] Bidding(com.VelteRel.Matching.Web.InviteFriendSync.BiddingData state)
        {
            // For example, a bid of 60 with bidding on, ready off and the opponent ready gives
            // {60, 1, 0, 1}.
            return new[] { state.Bid, state.Bidding ? 1 : 0, state.Ready ? 1 : 0, state.OppReady ? 1 : 0 };
        }
    }

    /// <summary>The game's web controller, keeping each request it sends, so that a test can wait for the answers.</summary>
    internal sealed class Recorded : IWebController
    {
        /// <summary>
        /// Kept in send order. Answered treats a request with no Response as still pending.
        /// </summary>
        public readonly List<RequestBase> Sent = new List<RequestBase>();

        public bool Answered
        {
            // TrueForAll holds on an empty list, so a test waits on this only after it has sent
            // something.
            get { return Sent.TrueForAll(r => r.Response != null); }
        }

        public void SendRequest(RequestBase request)
        {
            Sent.Add(request);
            // Records the request first, then hands it to the game's own controller, which sends
            // it.
            UnityWebController.WebController.SendRequest(request);
        }
    }
}
