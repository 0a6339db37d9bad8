/*
 * Counts the fragments of one scroll toward MAX_FRAGMENTS and records the kind of the last change
 * as a ScrollStatus, which SetStatus writes to the save data every time. AddNewFragmente and
 * RemoveFragmente move one fragment at a time. ModifyFragments applies a signed amount and can
 * push the count below zero or past the maximum. Changes are reported through OnChangedFragments,
 * and only AddNewFragmente raises OnCollected.
 */
using System;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.Scroll
{
    public class Scroll
    {
        public const int MAX_FRAGMENTS = 10;

        public ScrollStatus Status { get; private set; }

        public int Fragments { get; private set; }

        private Action _onCollected;
        public event Action OnCollected
        {
            add { _onCollected += value; }
            remove { _onCollected -= value; }
        }

        private Action<int> _onChangedFragments;
        public event Action<int> OnChangedFragments
        {
            add { _onChangedFragments += value; }
            remove { _onChangedFragments -= value; }
        }


        public Scroll(int numberOfFragments = 0)
        {
            Fragments = numberOfFragments;
        }
        public void ResetStatus()
        {
            SetStatus(ScrollStatus.None);
        }
        public void ModifyFragments(int fragments)
        {
            if (fragments == 0)
                return;

            // This is the same as fragments > 0 barring int overflow. A gain sets Collected once
            // the new total reaches MAX_FRAGMENTS and AddedFragment otherwise; a loss sets
            // RemovedFragmet.
            if (Fragments + fragments > Fragments)
            {
                SetStatus((Fragments + fragments >= MAX_FRAGMENTS) ? ScrollStatus.Collected : ScrollStatus.AddedFragment);
            }
            else
            {
                SetStatus(ScrollStatus.RemovedFragmet);
            }

            Fragments += fragments;

            if (_onChangedFragments != null)
            {
                // For Collected, MAX_FRAGMENTS - Fragments + fragments equals the fragments still
                // missing before the call: from 8, ModifyFragments(5) gives 13 and reports 2.
                // Other changes report the absolute amount.
                _onChangedFragments((Status == ScrollStatus.Collected) ? MAX_FRAGMENTS - Fragments + fragments : Math.Abs(fragments));
            }

        }

        /// <summary>
        /// Does nothing once full. The status is only updated when the event it raises has a
        /// subscriber, so without one the count rises but Status stays as it was.
        /// </summary>
        public void AddNewFragmente()
        {
            if (IsCollected)
                return;

            Fragments += 1;

            if (IsCollected && _onCollected != null)
            {
                SetStatus(ScrollStatus.Collected);
                _onCollected();
            }

            if (!IsCollected && _onChangedFragments != null)
            {
                SetStatus(ScrollStatus.AddedFragment);
                _onChangedFragments(1);
            }

            
        }

        /// <summary>
        /// Does nothing once full or at zero, so this path never takes the count below zero.
        /// </summary>
        public void RemoveFragmente()
        {
            if (IsCollected)
                return;

            if (Fragments - 1 >= 0)
            {
                Fragments -= 1;

                if (_onChangedFragments != null)
                {
                    SetStatus(ScrollStatus.RemovedFragmet);
                    _onChangedFragments(1);
                }
            }
        }

        /// <summary>
        /// Uses &gt;= so a count pushed past the maximum by ModifyFragments also counts as full.
        /// </summary>
        public bool IsCollected
        {
            get
            {
                return Fragments >= MAX_FRAGMENTS;
            }
        }

        /// <summary>
        /// Forces the scroll full and Collected without raising any event.
        /// </summary>
        internal void Collected()
        {
            Fragments = MAX_FRAGMENTS;
            SetStatus(ScrollStatus.Collected);
        }


        /// <summary>
        /// Every scroll writes to the same ScrollStatus save key, so the saved value is the status
        /// of whichever scroll changed last.
        /// </summary>
        internal void SetStatus(ScrollStatus status)
        {
            Status = status;
            SaveManager.I.SetInt(SaveKey.ScrollStatus.ToString(), (int)Status);
        }
    }
}
