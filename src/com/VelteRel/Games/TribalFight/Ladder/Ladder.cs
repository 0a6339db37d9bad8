/*
 * Holds an ordered list of steps with a cursor on the current one, plus a state that raises
 * OnChangedState only when its value changes. Moving forward from the last step marks the ladder
 * Done rather than moving the cursor, but only while the state event has a subscriber. Moving
 * forward or back changes the stored cursor before SetCurrentlyStep checks it, so the cursor can
 * sit one place past either end. CurrentlyStep clamps it back into range when read.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Debug;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	public class Ladder
	{
		Action _onChangedState;
		public event Action OnChangedState
		{
			add {_onChangedState += value;}
			remove {_onChangedState -= value;}
		}

		LadderStateType _state;
		public LadderStateType State
		{
			get
			{
				return _state;
			}
			set
			{
				if(_state != value)
				{
					_state = value;
					if(_onChangedState != null)
					{
						_onChangedState();
					}
				}
			}
		}

		public readonly LadderSettings Settings;

		List<LadderStep> _steps;

		int _indexOfCurrentlyStep;

		public Ladder(LadderStateType state, LadderSettings settings)
		{
			_steps = new List<LadderStep>();
			_state = state;
			Settings = settings;
		}

		public Ladder(LadderStateType state, LadderSettings settings, params LadderStep[] steps)
		{
			_steps = new List<LadderStep>();
			_steps.AddRange(steps);
			_state = state;
			Settings = settings;
		}

		public void Add(LadderStep step)
		{
			if(step == null)
			{
				return;
			}
			_steps.Add(step);
		}

		public LadderStep GetStepAt(int index)
		{
			// Clamps the index into range: with 3 steps, -2 reads step 0 and 7 reads step 2. With
			// no steps the clamp gives -1 and the list indexer throws.
			index = index < 0 ? 0 : index > _steps.Count - 1 ? _steps.Count - 1 : index;
			return _steps[index];
		}

		/// <summary>
		/// Returns the first step whose opponent has the given character, or null when no step
		/// matches.
		/// </summary>
		public LadderStep GetStepByOpponent(CharacterType characterOfOpponent)
		{
			foreach(var step in _steps)
			{
				if(step.Opponent.Character == characterOfOpponent)
				{
					return step;
				}
			}
			return null;
		}

		public int Count
		{
			get
			{
				return _steps.Count;
			}
		}

		public LadderStep CurrentlyStep
		{
			get
			{
				// Clamps the stored cursor before reading: after GotoPreviousStep from step 0 the
				// cursor is -1, and here it becomes 0 again.
				_indexOfCurrentlyStep = _indexOfCurrentlyStep < 0 ? 0 : _indexOfCurrentlyStep > Count - 1 ? Count - 1 : _indexOfCurrentlyStep;
				SetCurrentlyStep(_indexOfCurrentlyStep);
				return GetStepAt(_indexOfCurrentlyStep);
			}
		}

		public void GotoNextStep()
		{
			DebugManager.Log("Ladder GotoNextStep _indexOfCurrentlyStep " + _indexOfCurrentlyStep + " Count = " + Count);
			// With no subscriber at the last step, the cursor moves to Count instead of the state
			// becoming Done; CurrentlyStep then reads the last step again.
			if(_indexOfCurrentlyStep == Count - 1 && _onChangedState != null)
			{
				State = LadderStateType.Done;
			}else
			{
				_indexOfCurrentlyStep++;
			}
			SetCurrentlyStep(_indexOfCurrentlyStep);
		}

		public void GotoPreviousStep()
		{
			_indexOfCurrentlyStep--;
			SetCurrentlyStep(_indexOfCurrentlyStep);
		}

		/// <summary>
		/// Out-of-range indexes are ignored, and the cursor keeps its previous value.
		/// </summary>
		public void SetCurrentlyStep(int index)
		{
			if(index >= 0 && index < Count)
			{
				_indexOfCurrentlyStep = index;
			}
		}

		public int CurrentlyStepIndex
		{
			get
			{
				return _indexOfCurrentlyStep;
			}
		}
	}
}
