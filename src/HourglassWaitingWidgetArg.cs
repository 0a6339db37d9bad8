/*
 * Argument whose Play and Stop members do nothing.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class HourglassWaitingWidgetArg : IHourglassWaitingWidgetArg {
        public void Play ()
        {
        }

        public void Stop ()
        {
        }
}
