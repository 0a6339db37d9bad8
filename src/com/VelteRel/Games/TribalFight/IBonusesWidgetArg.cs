/*
 * Bonus parameter that is itself enumerable and also exposes the previous Bonuses.
 */
using System.Collections.Generic;
using System.Collections;

namespace com.VelteRel.Games.TribalFight
{
    public interface IBonusesWidgetArg : IEnumerator, IEnumerable, IParameter
    {
        Bonuses.Bonuses PreviousBonuses { get; }
    }
}
