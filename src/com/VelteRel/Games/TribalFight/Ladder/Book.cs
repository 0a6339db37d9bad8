/*
 * Sequence of chapters with one current chapter. The book subscribes only to the current chapter's
 * events and re-raises its ladder completions. When a chapter finishes, the book raises
 * OnChapterDone and moves on to the next chapter. Switching chapters moves both subscriptions and
 * reopens the new chapter's current ladder.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.VelteRel.Games.TribalFight.Ladder
{
    public class Book
    {
        private List<Chapter> _chapters;

        private int _indexCurrentlyChapter;

        public Chapter CurrentlyChapter
        {
            get
            {
                if (_indexCurrentlyChapter < 0 || _indexCurrentlyChapter >= _chapters.Count)
                {
                    return null;
                }
                else
                {
                    return _chapters[_indexCurrentlyChapter];
                }
            }
        }

        public int CurrentlyChapterIndex { get { return _indexCurrentlyChapter; } }

        private Action<Chapter> _onChapterDone;
        public event Action<Chapter> OnChapterDone { add { _onChapterDone += value; } remove { _onChapterDone -= value; } }

        private Action<Ladder> _onLadderDone;
        public event Action<Ladder> OnLadderDone { add { _onLadderDone += value; } remove { _onLadderDone -= value; } }

        public Book()
        {
            _chapters = new List<Chapter>();
            // Index -1 means no current chapter; a book built this way has none until
            // SetCurrentlyChapterIndex or GotoNextChapter is called.
            _indexCurrentlyChapter = -1;
        }

        public void Add(Chapter chapter)
        {
            if (chapter == null)
            {
                return;
            }

            _chapters.Add(chapter);
        }

        public Book(params Chapter[] chapters)
        {
            _chapters = new List<Chapter>();
            _chapters.AddRange(chapters);
            _indexCurrentlyChapter = -1;
            // Opens the first chapter right away; with no chapters the index stays -1.
            GotoNextChapter();
        }

        internal void GotoNextChapter()
        {
            // SetCurrentlyChapterIndex refuses an index past the last chapter, so the last chapter
            // stays current after it is done.
            if (_indexCurrentlyChapter < _chapters.Count)
            {
                SetCurrentlyChapterIndex(_indexCurrentlyChapter + 1);
            }
        }

        private void OnDoneHadler()
        {
            if (_onChapterDone != null)
            {
                // Raised before advancing, so handlers receive the chapter that just finished.
                _onChapterDone(this.CurrentlyChapter);
            }

            GotoNextChapter();
        }

        private void OnLadderDoneHadler(Ladder ladder)
        {
            if (_onLadderDone != null)
            {
                _onLadderDone(ladder);
            }
        }

        public void SetCurrentlyChapterIndex( int index )
        {
            // The index must be below the chapter count and differ from the current one; otherwise
            // nothing changes. The old chapter's handlers are removed first, so a finished chapter
            // cannot advance the book again.
            if (index != _indexCurrentlyChapter && index < _chapters.Count)
            {
                if (CurrentlyChapter != null)
                {
                    CurrentlyChapter.OnDone -= OnDoneHadler;
                    CurrentlyChapter.OnLadderDone -= OnLadderDoneHadler;
                }

                _indexCurrentlyChapter = Math.Min(index, _chapters.Count - 1);
                CurrentlyChapter.OnDone += OnDoneHadler;
                CurrentlyChapter.OnLadderDone += OnLadderDoneHadler;
                // Opens the chapter's current ladder, so a chapter built with Add follows its
                // ladders too.
                CurrentlyChapter.SetCurrentlyLadderIndex(CurrentlyChapter.GetCurrentlyLadderIndex());
            }
        }
    }
}
