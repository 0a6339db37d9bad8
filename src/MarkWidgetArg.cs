/*
 * Holds a mark's on/off state for MarkWidget; IsMarked starts false and changes only through On
 * and Off.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class MarkWidgetArg : IMarkWidgetArg
{

        public void On ()
        {
                IsMarked = true;
        }

        public void Off ()
        {
                IsMarked = false;
        }

        public bool IsMarked { get; private set; }



}
