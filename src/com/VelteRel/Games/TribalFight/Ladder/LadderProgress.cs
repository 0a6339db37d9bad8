/*
 * Tracks one character's place in a book, meaning its chapter, ladder and step indexes, plus a
 * retry counter, and writes them to the save store when they change. The constructor forwards the
 * book's chapter-done and ladder-done events through its own events, then restores saved values. A
 * saved value that is missing falls back to the book's current position. Each forward step resets
 * retries to four, and reaching zero retries sends the current ladder back to its first step. The
 * save keys include no character, so progress objects for different characters read and write the
 * same entries.
 */
using System;
using System.Linq;
using com.VelteRel.Debug;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Saver;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	public class LadderProgress
	{
		/// <summary>
		/// Retry count given when no count is saved and after every forward step.
		/// </summary>
		const int RETTY_COUNT_INDEX_DEFAULT = 4;

		Action<Chapter> _onChapterDone;
		Action<Ladder> _onLadderDone;
		public event Action<Chapter> OnChapterDone
		{
			add {_onChapterDone += value;}
			remove {_onChapterDone -= value;}
		}

		public event Action<Ladder> OnLadderDone
		{
			add {_onLadderDone += value;}
			remove {_onLadderDone -= value;}
		}

		public readonly CharacterType Character;
		public int RetryCount { get; private set; }

		Book _book;

		public LadderProgress(CharacterType character, Book book)
		{
			Character = character;
			_book = book;
			// Listeners subscribe to this object rather than to the book; the handlers re-raise
			// the book's events unchanged.
			_book.OnChapterDone += OnChapterDoneHandler;
			_book.OnLadderDone += OnLadderDoneHandler;
			// The default is set first; Load then replaces it with the saved count, if there is
			// one.
			RetryCount = RETTY_COUNT_INDEX_DEFAULT;
			Load();
		}

		void OnChapterDoneHandler(Chapter chapter)
		{
			if(_onChapterDone != null)
			{
				_onChapterDone(chapter);
			}
		}

		void OnLadderDoneHandler(Ladder ladder)
		{
			if(_onLadderDone != null)
			{
				_onLadderDone(ladder);
			}
		}

		public LadderSettings CurrentlySettings
		{
			get
			{
				return _book.CurrentlyChapter.CurrentlyLadder.Settings;
			}
		}

		public LadderStep CurrentlyStep
		{
			get
			{
				return _book.CurrentlyChapter.CurrentlyLadder.CurrentlyStep;
			}
		}

		public int CurrentlyChapterIndex
		{
			get
			{
				return _book.CurrentlyChapterIndex;
			}
		}

		public int CurrentlyLadderIndex
		{
			get
			{
				return _book.CurrentlyChapter.GetCurrentlyLadderIndex();
			}
		}

		public int CurrentlyStepIndex
		{
			get
			{
				return _book.CurrentlyChapter.CurrentlyLadder.CurrentlyStepIndex;
			}
		}

		public LadderStep PreviousStep
		{
			get
			{
				return _previousStep;
			}
		}

		LadderStep _previousStep;

		public void GotoNextStep()
		{
			// The step being left is captured before the move, so PreviousStep is only updated by
			// forward moves.
			_previousStep = CurrentlyStep;
			_book.CurrentlyChapter.CurrentlyLadder.GotoNextStep();
			RetryCount = RETTY_COUNT_INDEX_DEFAULT;
			Save();
			Deb();
		}

		public void DoneCurrentlyChapter()
		{
			_book.CurrentlyChapter.Done();
			Save();
		}

		public void GotoBegin()
		{
			_book.CurrentlyChapter.CurrentlyLadder.SetCurrentlyStep(0);
			Save();
		}

		public void GotoPreviousStep()
		{
			_book.CurrentlyChapter.CurrentlyLadder.GotoPreviousStep();
			Save();
			Deb();
		}

		public void ReduceRetryCount()
		{
			// Math.Max keeps the count at zero or above; going from 1 to 0 sends the ladder back
			// to step 0 through CheckRetryCount.
			SetRetryCount(Math.Max(0, RetryCount - 1));
		}

		public void SetRetryCount(int value)
		{
			RetryCount = Math.Max(0, value);
			// At zero this calls GotoBegin, which saves all indexes and the zero count before the
			// line below stores the count again.
			CheckRetryCount();
			// Stores the new value so the remaining retries survive a reload.
			SaveManager.I.SetInt(nameof(SaveKey.LadderProgressTryCount), RetryCount);
		}

		public void SetCurrentlyChapterIndex(int value)
		{
			_book.SetCurrentlyChapterIndex(value);
		}

		public void SetCurrentlyLadderIndex(int value)
		{
			_book.CurrentlyChapter.SetCurrentlyLadderIndex(value);
		}

		public void SetCurrentlyStep(int value)
		{
			_book.CurrentlyChapter.CurrentlyLadder.SetCurrentlyStep(value);
		}

		void CheckRetryCount()
		{
			if(RetryCount == 0)
			{
				GotoBegin();
			}
		}

		void Load()
		{
			// Each index defaults to the book's own current value, so with nothing saved the
			// book's position is kept. A saved count of zero resets the ladder to step 0 during
			// loading.
			SetCurrentlyChapterIndex(SaveManager.I.GetInt(nameof(SaveKey.LadderProgressCurrentlyChapterIndex), _book.CurrentlyChapterIndex));
			SetCurrentlyLadderIndex(SaveManager.I.GetInt(nameof(SaveKey.LadderProgressCurrentlyLadderIndex), _book.CurrentlyChapter.GetCurrentlyLadderIndex()));
			SetCurrentlyStep(SaveManager.I.GetInt(nameof(SaveKey.LadderProgressCurrentlyStepIndex), _book.CurrentlyChapter.CurrentlyLadder.CurrentlyStepIndex));
			// With no stored value the character starts with the full retry count.
			SetRetryCount(SaveManager.I.GetInt(nameof(SaveKey.LadderProgressTryCount), RETTY_COUNT_INDEX_DEFAULT));
			Deb();
		}

		void Save()
		{
			// Writes all four values every time, so any move persists the whole position together
			// with the retry count.
			SaveManager.I.SetInt(nameof(SaveKey.LadderProgressCurrentlyChapterIndex), _book.CurrentlyChapterIndex);
			SaveManager.I.SetInt(nameof(SaveKey.LadderProgressCurrentlyLadderIndex), _book.CurrentlyChapter.GetCurrentlyLadderIndex());
			SaveManager.I.SetInt(nameof(SaveKey.LadderProgressCurrentlyStepIndex), _book.CurrentlyChapter.CurrentlyLadder.CurrentlyStepIndex);
			SaveManager.I.SetInt(nameof(SaveKey.LadderProgressTryCount), RetryCount);
		}

		void Deb()
		{
		}
	}
}
