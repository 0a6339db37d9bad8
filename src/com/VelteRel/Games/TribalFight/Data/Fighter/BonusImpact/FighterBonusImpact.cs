/*
 * Wraps another fighter to add a timed bonus round built on swipe commands. Start starts an
 * Extrapolator timeout whose completion calls Stop, and Update forwards to the wrapped fighter
 * before feeding the timeout the negated elapsed value. GenerateRandomSequence builds a random
 * list of swipes. Contains tests an input against the start of that list, and Check tests it
 * against the whole list. Open counts opened steps, and Stop clears both the list and the count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Extrapolator;

namespace com.VelteRel.Games.TribalFight.Data.Fighter.BonusImpact
{
    public class FighterBonusImpact : FighterWrapper
    {
        private const int MinCount = 3;
        /// <summary>
        /// Length of every generated sequence.
        /// </summary>
        public const int MAX_COUNT = 5;

        /// <summary>
        /// The four swipe commands that generated sequences draw from.
        /// </summary>
        private CommandType[] _sequence;
        private List<CommandType> _random;        
        private Extrapolator.Extrapolator _timeOut;
        private int _countOpened;

        private Action _onStarted;
        public event Action OnStarted
        {
            add { _onStarted += value; }
            remove { _onStarted -= value; }
        }

        private Action _onStoped;
        public event Action OnStoped
        {
            add { _onStoped += value; }
            remove { _onStoped -= value; }
        }

        private Action<int> _onOpen;
        public event Action<int> OnOpen
        {
            add { _onOpen += value; }
            remove { _onOpen -= value; }
        }
                
        private Action _onGenerated;
        public event Action OnGenerated
        {
            add { _onGenerated += value; }
            remove { _onGenerated -= value; }
        }
        
        public FighterBonusImpact(IFighter childHandler)
            :base(childHandler)
        {                                   
            this._sequence = new CommandType[] { CommandType.TouchSwipeDown, CommandType.TouchSwipeUp, CommandType.TouchSwipeLeft, CommandType.TouchSwipeRight};
            this.IsStarted = false;
            this._timeOut = new Extrapolator.Extrapolator(5f, 0f);
            // Because Stop is subscribed here, a timeout ends the round with the same cleanup and
            // OnStoped event as a manual Stop.
            this._timeOut.OnCompleted += this.Stop;
        }
                
        public bool IsStarted { get; private set; }

        public void Start()
        {            
            this._timeOut.Start();
            this.IsStarted = true;
            if (this._onStarted != null)
                this._onStarted();
        }

        /// <summary>
        /// Always produces MAX_COUNT entries, each picked uniformly from the four swipes with
        /// repeats allowed, for example Up, Up, Left, Down, Up. It then raises OnGenerated.
        /// </summary>
        public void GenerateRandomSequence()
        {
            Random random = new Random();
            random.Next(MinCount, MAX_COUNT);
            this._random = new List<CommandType>();                        
            for (int i = 0; i < MAX_COUNT; i++)
                this._random.Add(this._sequence[random.Next(this._sequence.Length)]);
            if (_onGenerated != null)
                _onGenerated();
        }

        /// <summary>
        /// Returns a copy, which is empty before the first generation and after Stop.
        /// </summary>
        public CommandType[] GetLastGeneratedRandomSequence()
        {
            if (this._random == null)
                return new CommandType[0];
            return this._random.ToArray();
        }

        public void Stop()
        {
            this._timeOut.Stop();
            this._random = new List<CommandType>();
            this._countOpened = 0;
            this.IsStarted = false;
            if (this._onStoped != null)
                this._onStoped();
        }

        /// <summary>
        /// Prefix check: Down, Up matches a sequence Down, Up, Left, Right, Down. Empty input, no
        /// sequence, or input longer than the sequence gives false.
        /// </summary>
        public bool Contains(params CommandType[] commands)
        {
            if (commands == null 
                || commands.Length == 0
                || this._random == null
                || commands.Length > this._random.Count)
                return false;
            for (int i = 0; i < commands.Length; i++)
                if (commands[i] != this._random[i])
                    return false;            
            return true;
        }
        
        /// <summary>
        /// Needs the same length and order as the whole sequence. After Stop the sequence is empty,
        /// so any non-empty input fails.
        /// </summary>
        public bool Check(params CommandType[] commands)
        {
            if (commands == null 
                || this._random == null
                || commands.Length == 0 || commands.Length != this._random.Count)
                return false;
            for (int i = 0; i < commands.Length; i++)
                if (commands[i] != this._random[i])
                    return false;            
            return true;
        }

        /// <summary>
        /// Increments the count and reports the new total. Only Stop resets it, and the sequence
        /// length does not cap it.
        /// </summary>
        public void Open()
        {
            this._countOpened++;
            if (this._onOpen != null)
                this._onOpen(_countOpened);
        }

        public override void Update(float value)
        {
            base.Update(value);            
            this._timeOut.Update(-value);
        }               
    }
}
