/*
 * Runs asynchronous PvP fights against a server through an AsynchPvPDAO: search, reroll, start,
 * finish, revenge and challenge each send one query and, on success, raise a matching event.
 * SetWebController must be called first, because every query method does nothing while the DAO is
 * null. Fight and win counters only change inside successful callbacks. BrutalReward on the shared
 * data is set before each search, revenge or challenge query. A private helper can also build a
 * local opponent from preset per-character tables.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP.Data;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Finish;
using com.VelteRel.Games.TribalFight.AsynchPvP.Web.Init;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Web;
using System;
using com.VelteRel.Games.TribalFight.AI;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.AsynchPvP
{

	public class AsynchPvPManager
	{

		public const int REROLL_PRICE = 50;


		/// <summary>
		/// Created lazily on the first read of I, and the same instance is returned afterwards.
		/// </summary>
		private static AsynchPvPManager _instance;
		private Action _onFound = null;
		private Action _onRerolled = null;
		private Action _onStarted = null;
		private Action<bool, AsynchPvPReward> _onFinished = null;
		private Action _onRevenge = null;
		private Action<WebError> _onRevengeFailed = null;
		private Action _onChallenge;

		
		public static AsynchPvPManager I
		{
			get
			{
				if (_instance == null)
					_instance = new AsynchPvPManager();
				return _instance;
			}
		}


		#region events

		/// <summary>
		/// The public events only add handlers to or remove them from the private delegates, which
		/// the query callbacks invoke after a null check.
		/// </summary>
		public event Action OnFound
		{
			add { _onFound += value; }
			remove { _onFound -= value; }
		}


		public event Action OnRerolled
		{
			add { _onRerolled += value; }
			remove { _onRerolled -= value; }
		}


		public event Action OnStarted
		{
			add { _onStarted += value; }
			remove { _onStarted -= value; }
		}


		public event Action<bool, AsynchPvPReward> OnFinished
		{
			add { _onFinished += value; }
			remove { _onFinished -= value; }
		}


		public event Action OnRevenge 
		{
			add { _onRevenge += value; }
			remove { _onRevenge -= value; }
		}


		public event Action<WebError> OnRevengeFailed
		{
			add { _onRevengeFailed += value; }
			remove { _onRevengeFailed -= value; }
		}


		public event Action OnChallenge
		{
			add { _onChallenge += value; }
			remove { _onChallenge -= value; }
		}

		#endregion


		private AsynchPvPDAO _dao;
		private Opponent _opponent;

		public void SetWebController(IWebController webController)
		{
			// Each call builds a new DAO, so data held by an earlier DAO is no longer reachable
			// through Data or Opponent.
			_dao = new AsynchPvPDAO(webController);
		}


		public Opponent Opponent { 
			// While a DAO exists the opponent comes from its data, and the value set here is only
			// returned when there is no DAO.
			get { return _dao != null ? _dao.Data.Opponent : _opponent; }
			set { _opponent = value; }
		}


		/// <summary>
		/// Incremented only when a start query succeeds.
		/// </summary>
		public int NumberOfFights { get; internal set; }


		public int Wins { get; internal set; }


		public CharacterType OpponentCharacter { get; set; }


		/// <summary>
		/// Search fights get no brutal reward; the flag is cleared before the query goes out, and
		/// OnFound fires only when the query succeeds.
		/// </summary>
		public void SearchOpponent(CharacterType characterType, CharacterType characterOpponent, bool isTutorial)
		{
			if (_dao != null)
			{
                Data.BrutalReward = false;

                _dao.SendInitQuery(characterType, characterOpponent, isTutorial, (ok, error) => {
                    if (ok && _onFound != null)
                        _onFound();
				});
			}
		}


		public AsynchPvPData Data
		{
			// Reads straight through to the DAO, so it needs SetWebController to have been called.
			get { return _dao.Data; }
		}


		public void Reroll(CharacterType characterType, bool isTutorial)
		{
			if (_dao != null) {
				// isTutorial is the only argument sent with the reroll query.
				_dao.SendRerollQuery(isTutorial, (ok, error) => { 
					if (ok && _onRerolled != null) 
						_onRerolled(); 
                });
			}
		}


		public void Start()
		{
			if (_dao != null) {
				_dao.SendStartQuery((ok, error) => {

					if (ok) {
						// The count rises before OnStarted runs, so handlers already see the new
						// number.
						NumberOfFights++;

						if (_onStarted != null)
							_onStarted();
					}
				});
			}
		}
		

		public void Finish(bool win)
		{
			if (_dao != null) {
				_dao.SendFinishQuery(win, (ok, error) => { 
					if (ok) {
						if (win) Wins++;
						// The reward passed to handlers is read from the DAO data after the finish
						// query has succeeded.
						if (_onFinished != null) _onFinished(win, _dao.Data.Reward);
					}
				});
			}
        }


        /// <summary>
        /// Builds preset opponents for each character, with one to three entries per type, then
        /// picks one at random and gives it a random scroll fragment flag and AI level.
        /// </summary>
        private void InitOpponentCap(string userId, string userName, CharacterType characterType)
        {
            var waves = new Dictionary<CharacterType, Opponent[]>();


            waves.Add(CharacterType.TigerBlue, new Opponent[]{
                new Opponent(userId, userName, CharacterType.TigerBlue, new AIOpponent(3, 10), 2, 0, 0, false),
                new Opponent(userId, userName, CharacterType.TigerBlue, new AIOpponent(6, 10), 4, 0, 0, false),
                new Opponent(userId, userName, CharacterType.TigerBlue, new AIOpponent(9, 10), 8, 0, 0, false),
            });


            waves.Add(CharacterType.Panda, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Panda, new AIOpponent(3, 10), 3, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Panda, new AIOpponent(5, 10), 5, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Panda, new AIOpponent(7, 10), 7, 0, 0, false),
            });


            waves.Add(CharacterType.Pantera, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Pantera, new AIOpponent(2, 10), 2, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Pantera, new AIOpponent(7, 10), 5, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Pantera, new AIOpponent(10, 10), 6, 0, 0, false),
            });


            waves.Add(CharacterType.Bull, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Bull, new AIOpponent(2, 10), 1, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Bull, new AIOpponent(4, 10), 3, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Bull, new AIOpponent(6, 10), 6, 0, 0, false),
            });


            waves.Add(CharacterType.Kangaroo, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Kangaroo, new AIOpponent(3, 10), 0, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Kangaroo, new AIOpponent(5, 10), 2, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Kangaroo, new AIOpponent(7, 10), 3, 0, 0, false),
            });


            waves.Add(CharacterType.Monkey, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Monkey, new AIOpponent(4, 10), 0, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Monkey, new AIOpponent(6, 10), 1, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Monkey, new AIOpponent(8, 10), 2, 0, 0, false),
            });


            waves.Add(CharacterType.Wolf, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Wolf, new AIOpponent(5, 10), 0, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Wolf, new AIOpponent(7, 10), 1, 0, 0, false),
            });


            waves.Add(CharacterType.Bat, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Bat, new AIOpponent(5, 10), 0, 0, 0, false),
            });



            waves.Add(CharacterType.Dragon, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Dragon, new AIOpponent(1, 10), 2, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Dragon, new AIOpponent(1, 10), 4, 0, 0, false),
                new Opponent(userId, userName, CharacterType.Dragon, new AIOpponent(1, 10), 8, 0, 0, false),
            });

            waves.Add(CharacterType.Bear, new Opponent[]{
                new Opponent(userId, userName, CharacterType.Bear, new AIOpponent(5, 10), 0, 0, 0, false),
            });


            var generator = new Random();
            // Indexing the dictionary throws KeyNotFoundException for a character type that has no
            // wave.
            var wave = waves[characterType];
            var randomIndex = generator.Next(0, wave.Length - 1);

            Opponent = wave[randomIndex];
            // Next(0, 100) returns 0 to 99, so values 51 to 99 (49 of the 100) set the flag.
            Opponent.HasScrollFragmente = generator.Next(0, 100) > 50;

            (Opponent.Ai as AIOpponent).Level = generator.Next(0, 2);

            DebugManager.Log("(Opponent.Ai as AIOpponent).Level: " + (Opponent.Ai as AIOpponent).Level + " -------------------------");
        }
        

        /// <summary>
        /// The bet grows with the square of the level: level number 2 gives 20 * 3^2 = 180, and a
        /// null character gives the base 20.
        /// </summary>
        public int GetBet(Character character)
        {
            if (character != null)
                return (int)(20 * Math.Pow(((int)character.Level.Number + 1), 2));

            return 20;
        }


        /// <summary>
        /// Unlike the other queries, a failure here is reported, with the web error passed to
        /// OnRevengeFailed.
        /// </summary>
        public void Revenge(string fightId, CharacterType characterType)
		{
			if (_dao != null) {
                Data.BrutalReward = false;

                _dao.SendRevengeQuery(fightId, characterType, (ok, error) => { 
					if (ok && _onRevenge != null) _onRevenge();
					if (!ok && _onRevengeFailed != null) _onRevengeFailed(error);
				});
			}
		}


        /// <summary>
        /// Challenge is the only query that sets BrutalReward to true before sending.
        /// </summary>
        public void Challenge(CharacterType character, CharacterType characterOpponent)
        {
            if (_dao != null)
            {
                Data.BrutalReward = true;

                _dao.SendChallengeQuery(character, characterOpponent, (ok, error) => {
                    if (ok && _onChallenge != null) _onChallenge();
                });
            }
        }
    }
}
