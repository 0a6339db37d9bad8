/*
 * Holds the actions of one numbered screenplay step in the order they were added, with lookup by
 * fighter ID and by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Actions;

namespace com.VelteRel.Games.TribalFight.ScreenplayCore
{
    public class ScreenplayStep
    {
        public readonly int Index;
        private List<ScreenplayAction> _actions;

        public ScreenplayStep(int index)
        {
            Index = index;
            _actions = new List<ScreenplayAction>();
        }

        /// <summary>
        /// Null actions are dropped, so the list never holds null; a second action for the same
        /// fighter is still added.
        /// </summary>
        public void AddAction(ScreenplayAction action)
        {
            if(action == null)
            {
                return;
            }

            _actions.Add(action);
        }

        /// <summary>
        /// Returns the first action whose actor ID matches, or null when none does.
        /// </summary>
        public ScreenplayAction GetActionFor(IFighter actor)
        {
            return _actions.Find(c => c.Actor.ID == actor.ID);
        }

        public int Count
        {
            get
            {
                return _actions.Count;
            }
        }
        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public ScreenplayAction this[int index]
        {
            get
            {
                if(index < 0 || index >= _actions.Count)
                {
                    return null;
                }
                return _actions[index];
            }
        }

        /// <summary>
        /// Builds one header line with the step index, then one indented line per action.
        /// </summary>
        public override string ToString()
        {
            string text = $"{nameof(ScreenplayStep)}[{Index}]: \n";
            for(int i = 0; i < Count; i++)
            {
                if (this[i] == null)
                    continue;
                text += $"        {this[i]}\n";
            }

            return text;
        }

    }
}
