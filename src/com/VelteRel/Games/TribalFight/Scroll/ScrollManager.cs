/*
 * Keeps one current scroll plus a list of collected ones in a lazily created singleton. On
 * creation it restores their counts, the status, wins and fights from SaveManager, and it saves
 * them again after changes. It subscribes to the current scroll's events. When that scroll
 * completes, it moves into the collected list and a fresh scroll takes its place. When its count
 * drops below zero, the last collected scroll is brought back as current and takes the remaining
 * loss. Fragments and Scrolls count the collected scrolls plus the current one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Saver;
using com.VelteRel.Debug;
namespace com.VelteRel.Games.TribalFight.Scroll
{
    public class ScrollManager
    {
        public const int NEED_FIGHTS = 2;

        private Action _onCollected;
        public event Action OnCollected
        {
            add { _onCollected += value; }
            remove { _onCollected -= value; }
        }

        private static ScrollManager _instance;
        private List<Scroll> _collectedScrolls;

        public ScrollHistory History { get; private set; }

        /// <summary>
        /// Created on first access, and that first access loads everything from the save data.
        /// </summary>
        public static ScrollManager I
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScrollManager();
                }

                return _instance;
            }
        }
        /// <summary>
        /// The list and History must exist before Load fills them. AddNewScroll runs afterwards and
        /// keeps the loaded scroll unless it is already full.
        /// </summary>
        private ScrollManager()
        {
            _collectedScrolls = new List<Scroll>();

            History = new ScrollHistory();

            Load();
            AddNewScroll();
        }

        /// <summary>
        /// A positive amount appends that many full scrolls, and a negative one removes scrolls
        /// from the end. A negative amount larger than the count is ignored entirely: with 3
        /// collected, -2 leaves 1 and -4 changes nothing. The current scroll is not touched.
        /// </summary>
        public void ModifyCollectedScrolls(int scroll)
        {
            if (scroll == 0 || (scroll < 0 && Math.Abs(scroll) > this.Collected))
                return;

            if (scroll > 0)
            {
                for (int i = 0; i < scroll; i++)
                {
                    Scroll s = new Scroll();
                    s.Collected();
                    _collectedScrolls.Add(s);
                }
            }
            else
            {
                _collectedScrolls.RemoveRange(
                    _collectedScrolls.Count - Math.Abs(scroll),
                        Math.Abs(scroll));
            }

            SaveManager.I.SetInt(SaveKey.ScrollNumberOfCollected.ToString(), Collected);
        }

        public void AddFragments(int fragments)
        {
            if (fragments == 0)
                return;


            // Fragments are applied one at a time and CurrentlyScroll is read again on each pass,
            // so after a completion the rest go to the new scroll: from 9, AddFragments(3)
            // completes that scroll and then gives the new one 2. Losses stop at zero and never
            // reach a collected scroll here.
            for (int i = 0; i < Math.Abs(fragments); i++)
            {
                if (fragments > 0)
                {
                    CurrentlyScroll.AddNewFragmente();
                }
                else
                {
                    CurrentlyScroll.RemoveFragmente();
                }


            }
        }

        /// <summary>
        /// Returns early unless there is no current scroll or it is full; the new scroll starts at
        /// zero, which is saved.
        /// </summary>
        public void AddNewScroll()
        {
            if (CurrentlyScroll != null && !CurrentlyScroll.IsCollected)
                return;

            CurrentlyScroll = new Scroll();
            CurrentlyScroll.OnCollected += OnCollectedHandler;
            CurrentlyScroll.OnChangedFragments += OnChangedFragmentsHandler;

            SaveManager.I.SetInt(SaveKey.ScrollNumberOfCurrentlyFragments.ToString(), CurrentlyScroll.Fragments);

        }

        /// <summary>
        /// Pops the last collected scroll, which holds MAX_FRAGMENTS, back into place as current
        /// and moves the handlers to it; with none collected it does nothing.
        /// </summary>
        private void SetPreviuosScroll()
        {
            if (_collectedScrolls.Count == 0)
                return;

            if (CurrentlyScroll != null)
            {
                CurrentlyScroll.OnCollected -= OnCollectedHandler;
                CurrentlyScroll.OnChangedFragments -= OnChangedFragmentsHandler;
            }
                
            CurrentlyScroll = _collectedScrolls[_collectedScrolls.Count-1];
            _collectedScrolls.RemoveAt(_collectedScrolls.Count - 1);
            CurrentlyScroll.OnCollected += OnCollectedHandler;
            CurrentlyScroll.OnChangedFragments += OnChangedFragmentsHandler;

            SaveManager.I.SetInt(SaveKey.ScrollNumberOfCurrentlyFragments.ToString(), CurrentlyScroll.Fragments);

        }

        /// <summary>
        /// The + 1 counts the current scroll, full or not.
        /// </summary>
        public int Scrolls { get { return _collectedScrolls.Count + 1 /*CurrentlyScroll*/; } }
        public int Collected
        {
            get { return _collectedScrolls.Count; }
        }
        public int Fragments
        {
            // The 10 matches Scroll.MAX_FRAGMENTS: 2 collected and 4 on the current scroll give
            // 24.
            get { return Collected * 10 + CurrentlyScroll.Fragments; }
        }

        private int _wins;
        public int Wins
        {
            get
            {
                return _wins;
            }
            // A new value is stored only while the current scroll has no fragments; otherwise the
            // stored wins become 0, so setting Wins to 5 with 3 fragments stores 0. Either result
            // is saved.
            set
            {
                if (_wins != value)
                {
                    _wins = (CurrentlyScroll.Fragments == 0) ? value : 0;
                    SaveManager.I.SetInt(SaveKey.ScrollWins.ToString(), _wins);
                }
            }
        }
        
        private int _numFights;
        public int NumFights
        {
            get { return _numFights; }
            set
            {
                if (_numFights != value)
                {
                    _numFights = value;
                    SaveManager.I.SetInt(SaveKey.ScrollNumFights.ToString(), _numFights);
                }
            }
        }

        public Scroll CurrentlyScroll { get; private set; }

        /// <summary>
        /// Unsubscribes first so the finished scroll no longer drives the manager. It then moves
        /// the scroll to the collected list, saves the count and records its status in History with
        /// no fragments. Next it starts a new scroll, which is allowed because the finished one is
        /// full, and only then raises the manager's OnCollected.
        /// </summary>
        private void OnCollectedHandler()
        {
            CurrentlyScroll.OnCollected -= OnCollectedHandler;
            CurrentlyScroll.OnChangedFragments -= OnChangedFragmentsHandler;
            _collectedScrolls.Add(CurrentlyScroll);

            SaveManager.I.SetInt(SaveKey.ScrollNumberOfCollected.ToString(), Collected);

            History.Write(CurrentlyScroll.Status, 0);

            AddNewScroll();

            if (_onCollected != null)
            {
                _onCollected();
            }
        }

        private void OnChangedFragmentsHandler(int fragments)
        {
            // A count below zero can come only from ModifyFragments, since RemoveFragmente stops
            // at zero. The negative remainder is carried to the restored scroll: from 0,
            // ModifyFragments(-3) brings back the last collected scroll and leaves it at 7.
            if (CurrentlyScroll.Status == ScrollStatus.RemovedFragmet && CurrentlyScroll.Fragments < 0)
            {
                int dFragments = CurrentlyScroll.Fragments;
                SetPreviuosScroll();

                CurrentlyScroll.ModifyFragments(dFragments);
            }

            History.Write(CurrentlyScroll.Status, fragments);

            SaveManager.I.SetInt(SaveKey.ScrollNumberOfCurrentlyFragments.ToString(), CurrentlyScroll.Fragments);

        }

        private void Load()
        {
            // Subscribers to OnCollected are held aside for the whole load and put back at the
            // end.
            Action temp = _onCollected;
            _onCollected = null;

            int savedStatus = SaveManager.I.GetInt(SaveKey.ScrollStatus.ToString());
            int numberOfCollected = SaveManager.I.GetInt(SaveKey.ScrollNumberOfCollected.ToString());
            for (int i = 0; i < numberOfCollected; i++)
            {
                Scroll s = new Scroll();
                s.Collected();
                _collectedScrolls.Add(s);
            }
            SetNumberOfCollected(SaveManager.I.GetInt(SaveKey.ScrollNumberOfCollected.ToString()));
            // Each Scroll.Collected call above rewrites the ScrollStatus save key as Collected, so
            // the status read at the start is written back before SetFragments reads it.
            SaveManager.I.SetInt(SaveKey.ScrollStatus.ToString(), savedStatus);
            SetFragments(SaveManager.I.GetInt(SaveKey.ScrollNumberOfCurrentlyFragments.ToString()));

            DebugManager.Log($"NUMBER_OF_COLLECTED_SCROLLS {SaveManager.I.GetInt(SaveKey.ScrollNumberOfCollected.ToString())}");
            DebugManager.Log($"NUMBER_OF_CURRENTLY_SCROLL_FRAGMENTE {SaveManager.I.GetInt(SaveKey.ScrollNumberOfCurrentlyFragments.ToString())}");
            DebugManager.Log($"WINS {SaveManager.I.GetInt(SaveKey.ScrollWins.ToString())}");
            // Wins and fights go straight into the fields, bypassing the setters' save and the
            // wins rule.
            _wins = SaveManager.I.GetInt(SaveKey.ScrollWins.ToString());
            _numFights = SaveManager.I.GetInt(SaveKey.ScrollNumFights.ToString());
            _onCollected = temp;
        }

        /// <summary>
        /// Replaces the list with that many full scrolls without saving the new count. Each
        /// scroll's Collected call writes the Collected status to the save data.
        /// </summary>
        public void SetNumberOfCollected(int numberOfCollected)
        {
            _collectedScrolls = new List<Scroll>();
            for (int i = 0; i < numberOfCollected; i++)
            {
                Scroll s = new Scroll();
                s.Collected();
                _collectedScrolls.Add(s);
            }
        }


        /// <summary>
        /// Swaps in a new current scroll with the given count and the saved status, moving the
        /// handlers across. The count is not checked against MAX_FRAGMENTS and is not saved here.
        /// </summary>
        public void SetFragments(int fragments)
        {
            if (CurrentlyScroll != null)
            {
                CurrentlyScroll.OnCollected -= OnCollectedHandler;
                CurrentlyScroll.OnChangedFragments -= OnChangedFragmentsHandler;
            }

            CurrentlyScroll = new Scroll(fragments);
            CurrentlyScroll.SetStatus((ScrollStatus)SaveManager.I.GetInt(SaveKey.ScrollStatus.ToString()));

            CurrentlyScroll.OnCollected += OnCollectedHandler;
            CurrentlyScroll.OnChangedFragments += OnChangedFragmentsHandler;
        }
    }
}
