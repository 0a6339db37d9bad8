/*
 * Sequence of ladders played in order, listening only to the current ladder's state changes. When
 * that ladder turns Done, the next one is opened and OnLadderDone reports the finished one. When
 * the last ladder is done, the chapter raises OnDone instead. Opening a ladder marks every earlier
 * ladder Done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.Ladder
{
    public class Chapter
    {
        private readonly List<Ladder> _ladders;
        private int _indexOfCurrentlyLadder;

        private Action _onDone;
        public event Action OnDone { add { _onDone += value; } remove { _onDone -= value; } }

        private Action<Ladder> _onLadderDone;        
        public event Action<Ladder> OnLadderDone { add { _onLadderDone += value; } remove { _onLadderDone -= value; } }

        public bool IsDone { get; private set; }

        public Chapter()
        {
            // A chapter built this way starts at index 0 but opens no ladder until
            // SetCurrentlyLadderIndex is called, as Book does.
            _ladders = new List<Ladder>();
        }

        public void Add(Ladder ladder)
        {
            if (ladder == null)
            {
                return;
            }

            _ladders.Add(ladder);
        }

        public Chapter(params Ladder[] ladders)
        {
            _ladders = new List<Ladder>();
            _ladders.AddRange(ladders);

            this.SetCurrentlyLadderIndex(0);
        }

        private void OnChangedStateHandler()
        {
            if (CurrentlyLadder.State == LadderStateType.Done)
            {
                // Example with three ladders: ladder 0 done opens ladder 1 and reports ladder 0.
                // Ladder 2 done calls Done, and no OnLadderDone is raised for it.
                if (_indexOfCurrentlyLadder == _ladders.Count - 1)
                {
                    Done();
                    return;
                }

                SetCurrentlyLadderIndex(_indexOfCurrentlyLadder + 1);

                if (_onLadderDone != null)
                {
                    _onLadderDone(this._ladders[_indexOfCurrentlyLadder - 1]);
                }
            }
        }

        public void Done()
        {
            // Only moves the index to the last ladder and raises OnDone; the ladders' states are
            // left unchanged.
            _indexOfCurrentlyLadder = _ladders.Count - 1;
            IsDone = true;
            if (_onDone != null)
            {
                _onDone();
            }
        }

        /// <summary>
        /// Indexes the list directly, so it throws on a chapter with no ladders.
        /// </summary>
        public Ladder CurrentlyLadder { get { return _ladders[_indexOfCurrentlyLadder]; } }

        public void SetCurrentlyLadderIndex(int index)
        {
            // Out-of-range indexes are ignored. Otherwise earlier ladders are marked Done, and the
            // handler moves from the old current ladder to the new one, which is set Open.
            if (index >= 0 && index < _ladders.Count)
            {
                DoneLadderBefore(index);

                if (CurrentlyLadder != null)
                {
                    CurrentlyLadder.OnChangedState -= OnChangedStateHandler;
                }

                _indexOfCurrentlyLadder = index;                
                CurrentlyLadder.State = LadderStateType.Open;

                CurrentlyLadder.OnChangedState += OnChangedStateHandler;
            }
        }

        public int GetCurrentlyLadderIndex()
        {
            return _indexOfCurrentlyLadder;
        }

        private void DoneLadderBefore( int index )
        {
            for(int t = 0; t < _ladders.Count; t++)
            {
                if (t < index)
                {
                    _ladders[t].State = LadderStateType.Done;
                }
            }
        }
    }
}
