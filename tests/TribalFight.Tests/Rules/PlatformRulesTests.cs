/*
 * Checks rules of the platform services: cancelled and rejected friend requests, pending and
 * cancelled duels, matching status polls, battle-result retries, notification polling and the
 * notification event queue. Most tests build a model on a Recorded web controller, so they can
 * count the request methods sent. Poll advances a model's retry timer by hand. The most recent
 * GameFixture.NewPlayer or Online.Login decides which player is acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Friends.Data;
using com.VelteRel.Matching;
using com.VelteRel.Notification;
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.Data.Events;
using TribalFight.Tests.Jobs;
using Xunit;
using DuelsModel = com.VelteRel.Duels.Duels;
using MatchingModel = com.VelteRel.Matching.Matching;

namespace TribalFight.Tests.Rules
{
    [Collection("game")]
    public class PlatformRulesTests
    {
        public PlatformRulesTests(GameFixture game)
        {
        }

        [Fact]
        public void Friends_ACancelledOrRejectedRequestLeavesTheListAndTheCount()
        {
            GameFixture.NewPlayer("Zora");
            string zoraUid = Online.Uid;
            // Zora is created first and Abel second, so Abel is the active player when the friends
            // window is built.
            GameFixture.NewPlayer("Abel");
            string abelUid = Online.Uid;
            var window = new WindowFriendsArg(Online.Menu());
            Friend cancelled = null;
            Game.Friends.OnCanceledFriendship += f => cancelled = f;
            // Abel asks Zora for friendship and then cancels the request himself; the cancelled
            // event must name Zora.
            Online.AskFriend(zoraUid);
            Online.Refresh(window);
            Game.Friends.CancelFriendship(zoraUid);
            GameFixture.Run(() => cancelled != null);
            Assert.Equal(zoraUid, cancelled.Id);
            Assert.False(Game.Friends.Data.Has(zoraUid));

            Online.AskFriend(zoraUid);
            // After a second request, the test logs in as Zora, who should see exactly one
            // incoming request and rejects Abel's.
            Online.Login(zoraUid);
            Online.Refresh(window);
            Assert.Equal(1, Game.Friends.Data.CountRequest);
            Game.Friends.RejectFriendship(abelUid);
            GameFixture.Run(() => !Game.Friends.Data.Has(abelUid));
            Assert.Equal(0, Game.Friends.Data.CountRequest);
            Online.Refresh(window);
            Assert.Empty(window.GetFriends(FriendState.waiting));
        }

        [Fact]
        public void Duels_AnUnacceptedDuelIsNotReadyAndACancelledOneLeavesTheList()
        {
            GameFixture.NewPlayer("Cleo");
            var duels = new DuelsModel(UnityWebController.WebController);
            Duel sent = null, cancelled = null;
            bool answered = false;
            Duel ready = null;
            // The `??` keeps only the first duel reported, so later OnSendDuel events cannot
            // replace the one under test.
            duels.OnSendDuel += d => sent = sent ?? d;
            duels.OnReadyForDuel += d =>
            {
                ready = d;
                answered = true;
            };
            duels.OnCanceledDuel += d => cancelled = d;
            duels.SendDuel(2, "2030-01-02 12:00:00");
            GameFixture.Run(() => sent != null);
            Online.Refresh(duels);
            Assert.Equal(DuelState.pending, duels.Data.GetDuel(sent.Id).State);

            // The duel was never accepted, so the test expects OnReadyForDuel to fire with null.
            // That is why answered, not ready, ends the wait.
            duels.ReadyForDuel(sent.Id, true);
            GameFixture.Run(() => answered);
            Assert.Null(ready);
            duels.CancelDuel(sent.Id);
            GameFixture.Run(() => cancelled != null);
            Assert.Equal(sent.Id, cancelled.Id);
            Assert.False(duels.Data.Has(sent.Id));
        }

        [Fact]
        public void Matching_AloneWithACodeChecksTwentyTimesThenLeavesAndReportsNoOpponent()
        {
            GameFixture.NewPlayer("Dina");
            var web = new Recorded();
            var matching = new MatchingModel(web);
            bool notFound = false;
            matching.OnOpponentNotFound += () => notFound = true;

            // A fresh random code means no other player can join this matching, so the player
            // stays alone.
            matching.EnterMatching("2", Online.Bets().Get("1"), Guid.NewGuid().ToString("N"));
            Poll(matching, () => notFound && web.Answered, 30);

            // Twenty checkStatus calls are expected before leaveMatching is the last request sent,
            // and the status returns to none.
            Assert.Equal(20, web.Sent.Count(r => r.Method == "checkStatus"));
            Assert.Equal("leaveMatching", web.Sent.Last().Method);
            Assert.Equal(MatchingStatus.none, matching.Data.Status);
        }

        [Fact]
        public void Matching_StatusNoneEndsThePollingAtOnce()
        {
            GameFixture.NewPlayer("Egon");
            var web = new Recorded();
            var matching = new MatchingModel(web);
            bool notFound = false;
            matching.OnOpponentNotFound += () => notFound = true;
            matching.EnterMatching("2", Online.Bets().Get("1"), Guid.NewGuid().ToString("N"));
            GameFixture.Run(() => web.Answered);

            // The matcher drops the player (here the same player leaves from another client).
            new MatchingModel(web).LeaveMatching();
            GameFixture.Run(() => web.Answered);
            // The other client's leave has already put the player out, so the first checkStatus
            // answer ends polling.
            Poll(matching, () => notFound && web.Answered);

            Assert.Single(web.Sent, r => r.Method == "checkStatus");
        }

        [Fact]
        public void Matching_LeavingStopsTheStatusPolls()
        {
            GameFixture.NewPlayer("Fritz");
            var web = new Recorded();
            var matching = new MatchingModel(web);
            bool cancelled = false;
            matching.OnCanceled += () => cancelled = true;
            matching.EnterMatching("2", Online.Bets().Get("1"), Guid.NewGuid().ToString("N"));
            GameFixture.Run(() => web.Answered);

            matching.LeaveMatching();
            GameFixture.Run(() => cancelled);
            // The retry timer is pushed 3 seconds in one step after leaving; no checkStatus may
            // follow.
            matching.UpdateValueExtrapolator(3);

            Assert.DoesNotContain(web.Sent, r => r.Method == "checkStatus");

            // Leaving before the enter reply comes: that late reply starts no polls either.
            cancelled = false;
            // Leave is called right after enter, before the enter answer can arrive, so that late
            // answer must not start polls.
            matching.EnterMatching("2", Online.Bets().Get("1"), Guid.NewGuid().ToString("N"));
            matching.LeaveMatching();
            GameFixture.Run(() => cancelled && web.Answered);
            matching.UpdateValueExtrapolator(3);

            Assert.DoesNotContain(web.Sent, r => r.Method == "checkStatus");
        }

        [Fact]
        public void BattleResult_NotFoundIsAskedTenMoreTimesThenReported()
        {
            GameFixture.NewPlayer("Gina");
            var web = new Recorded();
            var matching = new MatchingModel(web);
            bool notFound = false, got = false;
            matching.OnNotFoundBattleResult += () => notFound = true;
            matching.OnGotBattleResult += () => got = true;

            // The expected 11 requests are the first ask plus ten repeats; OnGotBattleResult must
            // never fire.
            matching.GetBattleResult(Guid.NewGuid().ToString("N"), 2, 10);
            Poll(matching, () => notFound, 30);

            Assert.Equal(11, web.Sent.Count);
            Assert.False(got);
        }

        [Fact]
        public void Notifications_ReadEventsAreAckedSoTheNextAnswerBringsOnlyNewOnes()
        {
            GameFixture.NewPlayer("Hana");
            string hanaUid = Online.Uid;
            GameFixture.NewPlayer("Ivan");
            string ivanUid = Online.Uid;
            // Ivan asks Hana for friendship, and the test then logs in as Hana, so Hana has an
            // event waiting.
            Online.AskFriend(hanaUid);
            Online.Login(hanaUid);
            var web = new Recorded();
            var notifications = new Notifications(90, web);
            var queued = new List<int>();
            bool stopped = false;
            // Each answer records how many events Data holds at that moment.
            notifications.OnGotNotifications += () => queued.Add(notifications.Data.Count);
            notifications.OnAuthenticationFailure += () => stopped = true;

            notifications.Send();
            GameFixture.Run(() => queued.Count == 1);
            Online.Login(ivanUid);
            Game.Friends.CancelFriendship(hanaUid);
            DAOBase.IDENTITY = "expired";
            GameFixture.Run(() => stopped);

            // Data held 1 event after the first answer and 2 after the second. The third request,
            // sent with the expired identity, raised the authentication failure, giving 3 requests
            // in all.
            Assert.Equal(new[] { 1, 2 }, queued);
            Assert.Equal(3, web.Sent.Count);
        }

        [Fact]
        public void Notifications_AfterAnAuthenticationFailureNeitherTheAnswerNorTheTimerPollsAgain()
        {
            DAOBase.IDENTITY = "expired";
            var web = new Recorded();
            var notifications = new Notifications(90, web);
            int failures = 0;
            notifications.OnAuthenticationFailure += () => failures++;

            notifications.Send();
            GameFixture.Run(() => failures == 1);
            // The timer is pushed by 91 in one step after the failure, and still only the first
            // request may have been sent.
            notifications.UpdateValueExtrapolator(91);

            Assert.Single(web.Sent);
        }

        [Fact]
        public void NotificationQueue_HoldsMoreThanItsSizeAndNumCountsTheAddsUntilClear()
        {
            var queue = new NotificationEventQueue(15);
            var events = Enumerable.Range(0, 16).Select(i => new FriendInviteNotificationEvent(i.ToString(), "")).ToArray();
            foreach (var e in events)
            {
                queue.Add(e);
            }
            // The size of 15 does not cap the queue: all 16 added events are held.
            Assert.Equal(16, queue.Count);

            queue.RemoveAll(events[0], events[1]);
            // Removing two events drops Count to 14, but Num keeps counting adds and stays 16.
            // Index 14 is past the remaining items and reads null.
            Assert.Equal(new[] { 14, 16 }, new[] { queue.Count, queue.Num });
            Assert.Null(queue[14]);
            queue.RemoveAll();
            // RemoveAll with no arguments empties the queue but leaves Num at 16; only Clear
            // resets Num to 0.
            Assert.Equal(new[] { 0, 16 }, new[] { queue.Count, queue.Num });
            queue.Clear();
            Assert.Equal(0, queue.Num);
        }

        /// <summary>Runs frames, counting the model's retry timer down as its owner does each frame.</summary>
        private static void Poll(MatchingModel matching, Func<bool> done, double seconds = 10)
        {
            GameFixture.Run(() =>
            {
                // The timer advances by a thirtieth of a second on every frame, before done is
                // checked.
                matching.UpdateValueExtrapolator(1f / 30f);
                return done();
            }, seconds);
        }
    }
}
