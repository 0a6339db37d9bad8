/*
 * A screenplay is an ordered list of steps; each step holds the ScreenplayActions that should play
 * together. ScreenplayAction is a read-only record of which fighter acts, under which command,
 * with which action and animation. A screenplay is built by calling CreateNewStep, which makes the
 * new step current, and then AddActionToCurrentlyStep. Actions added before any step exists are
 * dropped. Readers use Count and the indexer, which returns null out of range so the next step can
 * be probed safely.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{   
    public class Screenplay
    {
        /// <summary>
        /// Steps kept in playing order.
        /// </summary>
        List<ScreenplayStep> _steps;

        /// <summary>
        /// The step that AddActionToCurrentlyStep fills; it is null until CreateNewStep is first
        /// called.
        /// </summary>
        ScreenplayStep _currentlyStep;

        public Screenplay()
        {
            _steps = new List<ScreenplayStep>();
        }

        #region Creating

        public void CreateNewStep()
        {
            // Step numbers start at 1: the first step gets 1 and the second gets 2.
            _currentlyStep = new ScreenplayStep(_steps.Count + 1);
            _steps.Add(_currentlyStep);
        }

        public void AddActionToCurrentlyStep(ScreenplayAction action)
        {
            if (_currentlyStep == null)
            {
                return;
            }
            _currentlyStep.AddAction(action);
        }

        #endregion

        #region Working with steps

        public int Count
        {
            get
            {
                return _steps.Count;
            }
        }

        /// <summary>
        /// Out-of-range indexes, such as Count on the last step, return null instead of throwing;
        /// ScreenplayManager relies on this to detect the end of a screenplay.
        /// </summary>
        public ScreenplayStep this[int index]
        {
            get 
            {
                if (index < 0 || index >= _steps.Count)
                {
                    return null;
                }
                return _steps[index];
            }
        }

        #endregion

        #region Overriden

        public override string ToString()
        {
            string info = "Screenplay: \n";
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == null)
                {
                    continue;
                }
                info += "   " + this[i] + "\n";
            }
            return info;
        }

        #endregion
    }

    public class ScreenplayAction
    {
        public readonly IFighter Actor;
        public readonly ActionType Action;
        public readonly CommandType Command;
        public readonly AnimationActionType Animation;

        public ScreenplayAction(IFighter actor, CommandType command, ActionType action, AnimationActionType animation)
        {
            Actor = actor;
            Action = action;
            Command = command;
            Animation = animation;

        }

        /// <summary>
        /// Reads Actor.Data, so this needs a non-null actor.
        /// </summary>
        public override string ToString()
        {
            return "Action: " + Actor.Data.CharacterType + " Command = " + Command + " Action = " + Action + " Animation = " + Animation;
        }
    }
}
