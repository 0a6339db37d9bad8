/*
 * Drives a client's matchmaking session through MatchingDao: each public call sends one query and,
 * when the Dao invokes its callback, raises the matching event. Searches and battle-result lookups
 * are polled. A reply that means "still waiting" spends one attempt from _countOfRepeat and starts
 * the _time extrapolator, and the extrapolator's completion sends the next query, until no
 * attempts remain. The timer only advances through UpdateValueExtrapolator, so the owner must call
 * it regularly for any retry to fire. _isEnterMatchingGoOn picks which poll a timer completion
 * resends, and _isLeft silences status replies after LeaveMatching.
 */
using System;
using com.VelteRel.Configuration.Data;
using Bet = com.VelteRel.Configuration.Data.BetForDuels;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web;
using com.VelteRel.Matching.Web.BattleTraining;
using com.VelteRel.Web;

namespace com.VelteRel.Matching {

    public class Matching : ModelBase {
        /// <summary>
        /// Timeout given to each new Extrapolator for a search retry; the starting phase doubles
        /// it, giving 2.
        /// </summary>
        private const         int    TIME_OUT_TO_TRY    = 1;
        /// <summary>
        /// Attempt budget for a search, and again for the starting phase. With 20, up to 20 retries
        /// follow the first query, and the 21st waiting reply ends the search.
        /// </summary>
        private const         int    COUNT_OF_ATTEMPS   = 20;
        /// <summary>
        /// Backing delegates for the events below. Each is raised only after a null check, so
        /// raising one with no subscribers does nothing.
        /// </summary>
        private               Action _onStarted;
        private               Action _onCanceled;
        private               Action _onOpponentNotFound;
        private               Action _onGotBattleResult;
        private               Action _onNotFoundBattleResult;
        private               Action<string> _onGotInvitationCode;
        private               Action _onApproveBet;
        private               Action _onDisproveBet;
        private               Action _onOfferBid;
        private               Action _onAccept;
        private               Action _onDecline;
        private               Action _onBid;
        private               Action _onMainMenu;
        public event Action OnStarted {
            add { _onStarted += value; }
            remove { _onStarted -= value; }
        }
        public event Action OnCanceled {
            add { _onCanceled += value; }
            remove { _onCanceled -= value; }
        }
        public event Action OnOpponentNotFound {
            add { _onOpponentNotFound += value; }
            remove { _onOpponentNotFound -= value; }
        }
        public event Action OnGotBattleResult {
            add { _onGotBattleResult += value; }
            remove { _onGotBattleResult -= value; }
        }
        public event Action OnNotFoundBattleResult {
            add { _onNotFoundBattleResult += value; }
            remove { _onNotFoundBattleResult -= value; }
        }
        public event Action<string> OnGotInvitationCode {
            add { _onGotInvitationCode += value; }
            remove { _onGotInvitationCode -= value; }
        }
        public event Action OnApproveBet {
            add { _onApproveBet += value; }
            remove { _onApproveBet -= value; }
        }
        public event Action OnDisproveBet {
            add { _onDisproveBet += value; }
            remove { _onDisproveBet -= value; }
        }
        public event Action OnOfferBid {
            add { _onOfferBid += value; }
            remove { _onOfferBid -= value; }
        }
        public event Action OnAccept {
            add { _onAccept += value; }
            remove { _onAccept -= value; }
        }
        public event Action OnDecline {
            add { _onDecline += value; }
            remove { _onDecline -= value; }
        }
        public event Action OnBid {
            add { _onBid += value; }
            remove { _onBid -= value; }
        }
        public event Action OnMainMenu {
            add { _onMainMenu += value; }
            remove { _onMainMenu -= value; }
        }
        
        /// <summary>
        /// Attempts left. CheckCountOfRepeat spends one per retry, and LeaveMatching sets it to
        /// zero.
        /// </summary>
        private int           _countOfRepeat;
        /// <summary>
        /// Retry timer. EnterMatching, InviteFriend, GetBattleResult and the first starting reply
        /// each replace it, so its timeout is whichever of those ran last.
        /// </summary>
        private Extrapolator.Extrapolator       _time;
        /// <summary>
        /// True while polling match status and false while polling a battle result; OnCompletedTime
        /// branches on it.
        /// </summary>
        private bool          _isEnterMatchingGoOn;
        private string        _battleId;
        /// <summary>
        /// Set on the first starting reply, so later starting replies spend attempts instead of
        /// restarting the starting phase.
        /// </summary>
        private bool          _isStartingStatus;
        /// <summary>
        /// Set by LeaveMatching so status replies that arrive after leaving are ignored.
        /// </summary>
        private bool          _isLeft;
        
        /// <summary>
        /// The base receives a MatchingDao, which is what keeps the cast in Dao below valid.
        /// </summary>
        public Matching(IWebController webController) : base(new MatchingDao(webController)) {
        }
        
        protected new MatchingDao Dao { get { return (MatchingDao)base.Dao; } }
        
        public MatchingData Data { get { return Dao.Data; } }
        
        public void BattleTraining () {
            Dao.SendBattleTrainingQuery();
        }
        
        public void MainMenu() {
            Dao.SendMainMenuQuery(() => {
                if (_onMainMenu != null) {
                    _onMainMenu();
                }
            });
        }
        
        #region PvP
        
        /// <summary>
        /// Starts a search. It clears the left and starting flags and restores the default budget
        /// of 20 attempts and timeout of 1 before sending the enter query. The reply goes to
        /// OnCompleteEnterMatching, which drives the polling loop.
        /// </summary>
        public void EnterMatching(string gameId, Bet bet, string code = null) {
            _isLeft = false;
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            _countOfRepeat = COUNT_OF_ATTEMPS;
            _time = new Extrapolator.Extrapolator(TIME_OUT_TO_TRY);
            Dao.SendEnterMatchingQuery(code, gameId, bet, OnCompleteEnterMatching);
        }
        
        /// <summary>
        /// Primes the same retry state as EnterMatching, but with a caller-given timeout and count,
        /// then sends the invitation. The reply only raises OnGotInvitationCode with Data.Code as
        /// read at that moment, and no status check is sent from here.
        /// </summary>
        public void InviteFriend(string friendId, string gameId, Bet bet, int timeoutToTry, int countOfRepeat) {
            _isLeft = false;
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            _countOfRepeat = countOfRepeat;
            _time = new Extrapolator.Extrapolator(timeoutToTry);
            Dao.SendInviteFriendQuery(friendId, gameId, bet, () => {
                if (_onGotInvitationCode != null) {
                    _onGotInvitationCode(Data.Code);
                }
            });
        }        
        
        public void Decline(string code, string gameId, Bet bet) {
            Dao.SendDeclineQuery(code, gameId, bet, () => {
                if (_onDecline != null) {
                    _onDecline();
                }
            });
        }         
        
        /// <summary>
        /// Sends the acceptance and raises OnAccept when the Dao reports completion; the retry
        /// counters and timer are not touched.
        /// </summary>
        public void Accept(string code, string gameId, Bet bet, int timeoutToTry, int countOfRepeat) {
            Dao.SendAcceptQuery(code, gameId, bet, () => {
                if (_onAccept != null) {
                    _onAccept();
                }
            });
        }
        
        /// <summary>
        /// Like ApproveBet, DisproveBet and OfferBid, this switches timer completions back to
        /// status polling and clears the starting flag. A later starting reply therefore opens a
        /// fresh starting phase with a full budget.
        /// </summary>
        public void SetBid(string code, int betValue) {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendBidQuery(code, betValue, () => {
                if (_onBid != null) {
                    _onBid();
                }
            });
        }

        public void ApproveBet(string code, int betValue) {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendApproveQuery(code, betValue, () => {
                if (_onApproveBet != null) {
                    _onApproveBet();
                }
            });
        }
        
        public void DisproveBet(string code, int betValue) {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendDisproveQuery(code, betValue, () => {
                if (_onDisproveBet != null) {
                    _onDisproveBet();
                }
            });
        }
        
        public void OfferBid(string code) {
            _isEnterMatchingGoOn = true;
            _isStartingStatus = false;
            Dao.SendOfferBidQuery(code, () => {
                if (_onOfferBid != null) {
                    _onOfferBid();
                }
            });
        }        
        
        #endregion        
        
        /// <summary>
        /// From here on, timer completions resend the result query for _battleId. Each notFound
        /// reply spends one of countOfRepeat attempts, spaced by timeoutToTry.
        /// </summary>
        public void GetBattleResult(string battleId, int timeoutToTry, int countOfRepeat) {
            _isEnterMatchingGoOn = false;
            _battleId = battleId;
            _countOfRepeat = countOfRepeat;
            _time = new Extrapolator.Extrapolator(timeoutToTry);
            Dao.SendGetBattleResultQuery(_battleId, OnGetBattleResultCompletedHandler);
        }

        /// <summary>
        /// Zeroing the count stops any later waiting reply from scheduling another retry, and
        /// _isLeft drops status replies still in flight. OnCanceled fires from the Dao callback, so
        /// it also fires when a search ends by running out of attempts.
        /// </summary>
        public void LeaveMatching() {
            _isLeft = true;
            _countOfRepeat = 0;
            if (_time != null) {
                _time.Stop();
                _time.Value = 0;
            }
            Dao.SendLeaveMatchingQuery(() => {
                if (_onCanceled != null) {
                    _onCanceled();
                }
            });
        }
        
        
        public void ServerStarted(string battleId, string host, int port, string map) {
            Dao.SendServerStartedQuery(battleId, host, port, map); 
        }
        
        
        public void BattleIsFinished(string battleId, string winnerId, string loserId, string betId, int betValue, bool isDraw, BattleType battleType, Action onCompleted = null) {
            Dao.SendBattleIsFinishedQuery(battleId, winnerId, loserId, betId, betValue, isDraw, battleType, onCompleted);
        }
        
        
        
        /// <summary>
        /// Spends one attempt and arms the timer, returning true, or returns false when none
        /// remain. For example, a count of 1 becomes 0 and a retry is scheduled; the next call sees
        /// 0 and returns false. The handler added here is removed in OnCompletedTime.
        /// </summary>
        private bool CheckCountOfRepeat() {
            if (_countOfRepeat > 0) {
                _countOfRepeat--;
                _time.OnCompleted += OnCompletedTime;
                _time.Reset();
                _time.Start();
                return true;
            }
            return false;
        }
        
        
        /// <summary>
        /// Dispatches on the status string. notFound retries until attempts run out and then raises
        /// OnNotFoundBattleResult, and ok raises OnGotBattleResult. battleHostFailed or any other
        /// value raises nothing and schedules no retry, which ends polling.
        /// </summary>
        private void OnGetBattleResultCompletedHandler() {
            switch (Data.StatusSearchBattleResult) {
                case "notFound":
                    if (!CheckCountOfRepeat()) {
                        if (_onNotFoundBattleResult != null) {
                            _onNotFoundBattleResult();
                        }
                    }
                break;
                case "ok":
                    if (_onGotBattleResult != null) {
                        _onGotBattleResult();
                    }
                break;
                case "battleHostFailed":
                break;
            }
        }
        /// <summary>
        /// Handles every status reply of a search, including replies to retries. It re-enters
        /// itself through SendCallCheckStatusQuery, either directly or via the timer.
        /// </summary>
        private void OnCompleteEnterMatching() {
            DebugManager.Log("checkStatus: " + DateTime.Now + " : Data.Status=" + Data.Status + " : _countOfRepeat=" + _countOfRepeat + " : _isStartingStatus=" + _isStartingStatus);
            // Dropped here so a late reply cannot restart polling or raise events after leaving.
            if (_isLeft) {
                return;
            }
            switch (Data.Status) {
                // Still searching, so the search leaves the starting phase and spends an attempt.
                // Once none remain, it leaves matching, which raises OnCanceled via the Dao, and
                // it also raises OnOpponentNotFound.
                case MatchingStatus.matching:
                    _isStartingStatus = false;
                    if (!CheckCountOfRepeat()) {
                        LeaveMatching();
                        if (_onOpponentNotFound != null) {
                            _onOpponentNotFound();
                        }
                    }
                break;
                case MatchingStatus.starting:
                    // First starting reply: refills the budget to 20, swaps in a timer with
                    // timeout 2 and checks status at once without waiting.
                    if (!_isStartingStatus) {
                        _isStartingStatus = true;
                        _countOfRepeat = COUNT_OF_ATTEMPS;
                        _time = new Extrapolator.Extrapolator(TIME_OUT_TO_TRY * 2);
                        Dao.SendCallCheckStatusQuery(OnCompleteEnterMatching);
                    } else {
                        // Repeated starting replies spend the refilled budget; running it out ends
                        // the search as in the matching case.
                        if (!CheckCountOfRepeat()) {
                            LeaveMatching();
                            if (_onOpponentNotFound != null) {
                                _onOpponentNotFound();
                            }
                        }
                    }
                break;
                case MatchingStatus.started:
                    // The invitation code is cleared and the timer halted and zeroed, so no
                    // further poll fires, before OnStarted is raised.
                    Data.Code = null;
                    _isStartingStatus = false;
                    _time.Stop();
                    _time.Value = 0;
                    if (_onStarted != null) {
                        _onStarted();
                    }
                break;
                case MatchingStatus.none:
                    // Same cleanup as started, but reported as OnOpponentNotFound without calling
                    // LeaveMatching.
                    Data.Code = null;
                    _isStartingStatus = false;
                    _time.Stop();
                    _time.Value = 0;
                    if (_onOpponentNotFound != null) {
                        _onOpponentNotFound();
                    }
                break;
            }
        }
        
        /// <summary>
        /// Detaches itself first, so the next CheckCountOfRepeat does not add a second handler,
        /// then resends the poll chosen by _isEnterMatchingGoOn.
        /// </summary>
        private void OnCompletedTime() {
            _time.OnCompleted -= OnCompletedTime;
            if (_isEnterMatchingGoOn) {
                Dao.SendCallCheckStatusQuery(OnCompleteEnterMatching);
            } else {
                Dao.SendGetBattleResultQuery(_battleId, OnGetBattleResultCompletedHandler);
            }
        }
        
        
        #region
        
        /// <summary>
        /// The only source of progress for the retry timer. The delta is passed negated, and
        /// nothing happens before the first timer exists.
        /// </summary>
        public override void UpdateValueExtrapolator(float dlValue = 0) {
            if (_time != null) {
                _time.Update(-dlValue);
            }
        }
        
        #endregion
        
        /// <summary>
        /// Only resets the stored status; it sends nothing and leaves the retry state as it is.
        /// </summary>
        public void Finish() {
            Data.Status = MatchingStatus.none;
        }
    }
}
