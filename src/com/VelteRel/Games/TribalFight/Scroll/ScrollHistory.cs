/*
 * Keeps the latest scroll status and a running total of fragment changes since the last Clear; Has
 * tells a written history from a cleared one.
 */
using UnityEngine;

namespace com.VelteRel.Games.TribalFight.Scroll
{
    public class ScrollHistory
    {
        public ScrollStatus LastStatus { get; private set; }
        public int AddedFragments { get; private set; }
        public bool Has { get; private set; }

        /// <summary>
        /// The first write after Clear replaces the total and later ones add to it: Clear,
        /// Write(AddedFragment, 1), Write(AddedFragment, 1) leaves 2.
        /// </summary>
        internal void Write(ScrollStatus lastStatus, int addedFragments)
        {
            LastStatus = lastStatus;

            if (Has)
                AddedFragments += addedFragments;
            else
                AddedFragments = addedFragments;

            Has = true;
        }

        public void Clear()
        {
            LastStatus = ScrollStatus.None;
            AddedFragments = 0;
            Has = false;
        }
    }
}
