/*
 * Drives the asynchronous PvP flow end to end against the fixture's game server: the rating lists,
 * the world map's paid search and reroll, starting and winning a fight, revenge from the inbox,
 * and the weekly brutal-top award challenge. The static helpers chain into the tests. Matched
 * presses the battle button and waits for an opponent, Fight leaves the Matching scene, Robbed has
 * a second account beat the current player, and RevengeFrom reads the inbox message that attack
 * leaves. Every wait runs frames until a manager event fires, so each test first logs a fresh
 * player in with GameFixture.NewPlayer. The tests share the "game" collection, so xUnit runs them
 * one at a time over the same singletons and fixture settings.
 */
using System.Linq;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Jobs
{
    [Collection("game")]
    public class AsyncPvPTests
    {
        /// <summary>
        /// Gives the tests the fixture's settings and the server state that Shop.Server reads, so
        /// assertions can compare the client's values with what the server stored.
        /// </summary>
        private readonly GameFixture _game;

        public AsyncPvPTests(GameFixture game)
        {
            _game = game;
        }

        /// <summary>The world map's battle button (past the map tutorial), then the Matching scene's window search.</summary>
        internal static WindowAsynMatchingArg Matched(CharacterType opponent)
        {
            // Without this the map tutorial would take over the button.
            TutorialsManager.I.GeTutorialById("2").Done();
            // Being inactive, the panel's Awake never runs, so ToBattle is called directly without
            // the inspector fields it would need.
            Play.Inactive<WMSBottomPanel>().ToBattle(opponent);
            WindowAsynMatchingArg arg = null;
            // The handler subscribes before the search is sent and builds the argument from
            // OpponentCharacter at the moment OnFound fires, so the argument holds the opponent
            // that was found.
            Play.Await(h => AsynchPvPManager.I.OnFound += h, h => AsynchPvPManager.I.OnFound -= h,
                       () => arg = new WindowAsynMatchingArg(AsynchPvPManager.I.OpponentCharacter));
            return arg;
        }

        internal static void Fight(WindowAsynMatchingArg arg)
        {
            arg.Fight();
            // Runs frames until the fight's map has replaced the Matching scene, which means the
            // level load has finished.
            GameFixture.Run(() => Application.loadedLevelName != "Matching");
        }

        /// <summary>
        /// Registers an attacker, then the player, and lets the attacker beat the player (driven with its identity); returns the
        /// attacker's nickname.
        /// </summary>
        internal static string Robbed()
        {
            string attacker = Play.Nick("Raider");
            GameFixture.NewPlayer(attacker);
            // NewPlayer leaves the new account's identity in DAOBase.IDENTITY, so it is saved here
            // before the victim's registration overwrites it.
            string raider = DAOBase.IDENTITY;
            string victim = Play.Nick("Victim");
            GameFixture.NewPlayer(victim);
            string identity = DAOBase.IDENTITY;
            // With the raider's identity set, the search, start and finish below go out as the
            // raider. The victim's identity is put back afterwards, so later inbox reads are the
            // victim's.
            DAOBase.IDENTITY = raider;
            Play.SearchFor(victim);
            Play.Start();
            Play.Finish(true);
            DAOBase.IDENTITY = identity;
            return attacker;
        }

        internal static InBoxMessageRevenge RevengeFrom(string attacker)
        {
            // Fetches the inbox again, since the attack was recorded on the server after the
            // victim logged in.
            Play.Await(h => InBoxManager.I.OnChanged += h, h => InBoxManager.I.OnChanged -= h, InBoxManager.I.GetMessages);
            // Returns null if no revenge message names this attacker, and throws if more than one
            // does.
            return InBoxManager.I.Messages.Get(InBoxMessageType.Revenge).Cast<InBoxMessageRevenge>().SingleOrDefault(m => m.Attacker.Nickname == attacker);
        }

        [Fact]
        public void J29_TheWorldMapListsTheGlobalBrutalAndBestGearRatings()
        {
            string nick = Play.Nick("Mapper");
            GameFixture.NewPlayer(nick);

            // The ratings are only present once OnList has fired after GetList.
            Play.Await(h => RatingsManager.I.OnList += h, h => RatingsManager.I.OnList -= h, RatingsManager.I.GetList);

            // A freshly registered player already has a positive global place for TigerBlue.
            Assert.True(RatingsManager.I.Ratings.GetGlobalFor(nick, CharacterType.TigerBlue).Place > 0);
            Assert.Single(RatingsManager.I.Ratings.Get(RatingType.BrutalTop, nick));
            Assert.Single(RatingsManager.I.Ratings.Get(RatingType.BestGears, nick));
            Assert.True(RatingsManager.I.Ratings.GetTimeRemaning(RatingType.BrutalTop) > 0);
            // Checks the first-place awards the server's configuration gives: Bear for the brutal
            // top, and a single item with id 4 for best gear.
            Assert.Equal(CharacterType.Bear, RatingsManager.I.Ratings.Get(RatingType.BrutalTop).Single(r => r.Place == 1).Award.Character);
            Assert.Equal(new[] { 4 }, RatingsManager.I.Ratings.Get(RatingType.BestGears).Single(r => r.Place == 1).Award.Items.Select(i => i.Id));
        }

        [Fact]
        public void J30_TheRankingPanelReadsTheGlobalThenThePlayersCharacterRating()
        {
            string nick = Play.Nick("Ranked");
            GameFixture.NewPlayer(nick);

            Play.Await(h => RatingsManager.I.OnGlobal += h, h => RatingsManager.I.OnGlobal -= h, RatingsManager.I.GetGlobal);
            var global = RatingsManager.I.Ratings.Get(RatingType.Global);
            var places = global.Select(r => r.Place).ToArray();
            // OnSingle passes a CharacterType, so a lambda adapts Play.Await's plain handler to
            // it. The lambda is kept in single so the same delegate can be removed afterwards.
            System.Action<CharacterType> single = null;
            Play.Await(h => RatingsManager.I.OnSingle += single = c => h(), h => RatingsManager.I.OnSingle -= single,
                       () => RatingsManager.I.GetSingle(CharacterType.TigerBlue));

            Assert.Contains(global, r => r.UserName == nick);
            // The global list must arrive sorted by place in ascending order.
            Assert.Equal(places.OrderBy(p => p), places);
            Assert.True(RatingsManager.I.Ratings.GetGlobalFor(nick, CharacterType.TigerBlue).Place > 0);
        }

        [Fact]
        public void J31_TheWorldMapBattleTakesItsFeeAndTheMatchingFindsAnOpponent()
        {
            GameFixture.NewPlayer(Play.Nick("Seeker"));
            // Balance before the battle button is pressed, so the search fee can be measured
            // against it.
            int silver = MoneyManager.I.Get(CurrencyType.Silver);

            var arg = Matched(CharacterType.Panda);

            Assert.Equal("Matching", Application.loadedLevelName);
            Assert.Equal(GameMode.Asynchronpvp, GameController.Mode);
            Assert.Equal(silver - 50, MoneyManager.I.Get(CurrencyType.Silver));
            Assert.NotEqual("", arg.OpponentNickname);
            Assert.True(arg.Bet > 0);
        }

        [Fact]
        public void J32_ARerollCosts50SilverAndBringsAnotherOpponent()
        {
            GameFixture.NewPlayer(Play.Nick("Reroller"));
            int silver = MoneyManager.I.Get(CurrencyType.Silver);
            var arg = Matched(CharacterType.Panda);
            // Kept by reference: NotSame below checks that the reroll replaced the opponent
            // object, not that the nickname changed.
            var first = AsynchPvPManager.I.Opponent;

            Play.Await(h => AsynchPvPManager.I.OnRerolled += h, h => AsynchPvPManager.I.OnRerolled -= h, arg.Reroll);

            Assert.NotSame(first, AsynchPvPManager.I.Opponent);
            Assert.True(arg.Bet > 0);
            // The reroll's answer puts the server's balance in the wallet.
            Assert.Equal(silver - 50, MoneyManager.I.Get(CurrencyType.Silver));
            Assert.Equal(silver - 50, (int)Shop.Server(_game)["money"]["silver"]);
        }

        [Fact]
        public void J33_StartingTheFightCountsItAndLoadsTheOpponentsMap()
        {
            GameFixture.NewPlayer(Play.Nick("Starter"));
            var arg = Matched(CharacterType.Panda);
            // Read after matching but before the fight starts, so the increment is the start's
            // alone.
            int fights = AsynchPvPManager.I.NumberOfFights;

            Fight(arg);

            Assert.Equal(CharacterSceneConfig.I.GetSceneFor(AsynchPvPManager.I.Opponent.Character), Application.loadedLevelName);
            Assert.Equal(GameMode.PvPAsynch, GameController.Mode);
            Assert.Equal(fights + 1, AsynchPvPManager.I.NumberOfFights);
            // A fresh player's first start makes the server's stored fight count 1, which shows
            // the count was persisted.
            Assert.Equal(1, (int)Shop.Server(_game)["scrolls"]["num_fights"]);
        }

        [Fact]
        public void J34_AWonFightPaysTheBetAndExperienceAndRaisesTheRating()
        {
            GameFixture.NewPlayer(Play.Nick("Winner"));
            int silver = MoneyManager.I.Get(CurrencyType.Silver);
            Fight(Matched(CharacterType.Panda));
            // Bet and wins are captured before Finish, so the values after it can be compared with
            // them.
            int bet = AsynchPvPManager.I.Opponent.Bet, wins = AsynchPvPManager.I.Wins;
            AsynchPvPReward reward = null;
            // Kept in a variable so the same delegate can be removed. It is subscribed before
            // Finish is called so the reward event cannot be missed.
            System.Action<bool, AsynchPvPReward> handler = (win, r) => reward = r;
            AsynchPvPManager.I.OnFinished += handler;

            AsynchPvPManager.I.Finish(true);
            // Runs frames until the handler has received the reward.
            GameFixture.Run(() => reward != null);
            AsynchPvPManager.I.OnFinished -= handler;

            Assert.Equal(bet, reward.Silver);
            Assert.Equal(50, reward.Experience);
            Assert.Equal(AsynchPvPRating.AsynchPvPRatingDirection.up, AsynchPvPManager.I.Data.MyRating.Direction);
            Assert.Equal(AsynchPvPRating.AsynchPvPRatingDirection.down, AsynchPvPManager.I.Data.OpponentRating.Direction);
            Assert.Equal(wins + 1, AsynchPvPManager.I.Wins);
            Assert.Equal(silver + bet, (int)Shop.Server(_game)["money"]["silver"]);
        }

        [Fact]
        public void J35_RevengeFromTheInboxFightsTheAttackerOnItsMap()
        {
            string attacker = Robbed();
            var message = RevengeFrom(attacker);

            // Acts as the inbox widget's revenge button. The revenge fight loads map5.
            new RevengeWidgetArg(message).Revenge();
            GameFixture.Run(() => Application.loadedLevelName == "map5");

            Assert.Equal(GameMode.PvPRevenge, GameController.Mode);
            Assert.Equal(attacker, AsynchPvPManager.I.Opponent.Nickname);
            // A revenge that was used is removed from the inbox.
            Assert.False(InBoxManager.I.Messages.Has(message.Id));
        }

        [Fact]
        public void J36_TheTopOfTheBrutalListWhenTheWeekClosesChallengesTheAwardCharacterFromTheInbox()
        {
            // The week length is cut to one second so a rating week closes during the test. The
            // finally block restores it for the other tests.
            int week = _game.Settings.RatingWeekSeconds;
            _game.Settings.RatingWeekSeconds = 1;
            InBoxMessageBrutalTopReward reward;
            try
            {
                // The week that has run out closes at the first call; the next starts with no win streaks.
                GameFixture.NewPlayer(Play.Nick("Brute"));
                Play.Search(CharacterType.Panda);
                Play.Start();
                Play.Finish(true);
                // Sleeps past the one-second week, so the next server call finds it over and hands
                // out the brutal-top awards.
                System.Threading.Thread.Sleep(1100);
                InBoxTests.GetMessages();
                // Looks the award message up by id. The Bear in the id matches the Bear
                // first-place award checked in J29.
                reward = (InBoxMessageBrutalTopReward)InBoxManager.I.Messages.Get("ibmr_brutalRewardsBear");
            }
            finally
            {
                _game.Settings.RatingWeekSeconds = week;
            }
            // The challenge attached to the message must be ready before the widget can use it.
            Assert.True(reward.Challange.IsReady);

            new BrutalRewardWidgetArg(reward).Challenge();
            // Challenging removes the award message, so its disappearance marks the request as
            // done.
            GameFixture.Run(() => !InBoxManager.I.Messages.Has(reward.Id));

            Assert.True(AsynchPvPManager.I.Data.BrutalReward);
            Assert.Equal(GameMode.PvPAsynch, GameController.Mode);
            Assert.Equal(CharacterType.Bear, AsynchPvPManager.I.Opponent.Character);
            Assert.Equal(CharacterSceneConfig.I.GetSceneFor(AsynchPvPManager.I.Opponent.Character), Application.loadedLevelName);

            // The challenge's fight makes the Bear opponent. The won challenge unlocks Bear on the server too; the award is taken once.
            Play.Await(h => AsynchPvPManager.I.OnStarted += h, h => AsynchPvPManager.I.OnStarted -= h, () => FightScene.Load(() => { }));
            // Me becomes non-null once the fight has created the player's fighter. It is given at
            // most 10 seconds.
            FightScene.Run(() => FightTests.Me != null, 10);
            Assert.Equal(CharacterType.Bear, FightTests.Bot.Data.CharacterType);
            Play.Finish(true);
            // Logging in again reads the profile from the server, so Team shows the server's
            // unlock and not local state.
            Play.Login();
            Assert.False(Team.I[CharacterType.Bear].IsLocked);
            // Posts the challenge straight to the awards API with this player's identity,
            // bypassing the inbox widget, and expects the server's error name.
            Assert.Equal("awards.notFound", (string)Shop.Post(_game.Url + "/api/v1/awards/challenge", "challenge",
                "\"identity\":\"" + DAOBase.IDENTITY + "\",\"character\":\"TigerBlue\",\"characterOpponent\":\"Bear\"")["error"]["name"]);
        }
    }
}
