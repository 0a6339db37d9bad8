/*
 * Tracks one timed round of a fight and which fighter attacks. The constructor counts the round,
 * registers it as the current one, alternates both fighters' phases and builds an Extrapolator
 * that calls Finish when it completes. The owner calls Start and then feeds frame time through
 * UpdateTime; FinishCurrentlyRound can also force Finish.
 */
using System;
using com.VelteRel.Extrapolator;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight
{
    public class Round
    {
        public event Action OnStarted
        {
            add { _onStarted += value; }
            remove { _onStarted -= value; }
        }

        public event Action OnFinished
        {
            add { _onFinished += value; }
            remove { _onFinished -= value; }
        }

        public const int TIME_OUT = 20 * 1000;

        private Extrapolator.Extrapolator _timeOut;

        private Action _onStarted;
        private Action _onFinished;

        public readonly int Time;

        /// <summary>
        /// Static counter shared by all rounds. Each constructor increments it, so Index is 1 for
        /// the first round created, 2 for the second and so on.
        /// </summary>
        public static int TotalRounds;

        public readonly int Index;

        /// <summary>
        /// Needs at least two participants; only the first two are used.
        /// </summary>
        public Round(int time, params FighterPhase[] participants)
        {
            TotalRounds++;
            _currRound = this;
            Index = TotalRounds;
            SetPhase(participants[0], participants[1]);
            Time = time;
            _timeOut = new Extrapolator.Extrapolator(time, 0);
            _timeOut.OnCompleted += Finish;
        }

        public void Start()
        {
            if (_timeOut != null)
            {
                _timeOut.Start();
            }

            if (_onStarted != null)
                _onStarted();
        }

        public void Finish()
        {
            if (_timeOut != null)
            {
                _timeOut.Stop();
            }

            if (_onFinished != null)
                _onFinished();
        }

        /// <summary>
        /// Finishes the most recently constructed round, even if it was never started.
        /// </summary>
        public static void FinishCurrentlyRound()
        {
            if (_currRound != null)
            {
                _currRound.Finish();
            }
        }

        /// <summary>
        /// Coming from None, participant1 attacks and participant2 defends. In later rounds
        /// participant1 flips and participant2 takes the opposite, e.g. Attack/Defense becomes
        /// Defense/Attack; participant2's previous phase is ignored.
        /// </summary>
        private void SetPhase(FighterPhase participant1, FighterPhase participant2)
        {
            if (participant1.PhaseType == PhaseType.None)
            {
                participant1.PhaseType = PhaseType.Attack;
                participant2.PhaseType = PhaseType.Defense;
            }
            else
            {
                participant1.PhaseType = participant1.PhaseType == PhaseType.Attack ? PhaseType.Defense : PhaseType.Attack;
                participant2.PhaseType = participant1.PhaseType == PhaseType.Attack ? PhaseType.Defense : PhaseType.Attack;
            }
        }

        public void UpdateTime(float dlTime)
        {
            if (_timeOut != null)
            {
                _timeOut.Update(dlTime);
            }
        }

        public float CurrentTime
        {
            get
            {
                return _timeOut != null ? _timeOut.Value : 0;
            }
        }

        private static Round _currRound;
    }
}
