/*
 * Pairs a Bonuses collection with an earlier snapshot that may be null. Enumeration and every
 * IEnumerator member forward to the current collection. PreviousBonuses lets a consumer work out
 * each bonus's change.
 */
using System.Collections;

using com.VelteRel.Games.TribalFight.Bonuses;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent parameter iterface.
/// </summary>
public class BonusesWidgetArg : IEnumerator, IEnumerable, IBonusesWidgetArg
{
    private Bonuses _bonuses;
    private Bonuses _prevBonuses;

    public BonusesWidgetArg(Bonuses bonuses, Bonuses prevBonuses)
    {
        _bonuses = bonuses;
        _prevBonuses = prevBonuses;
    }

    public IEnumerator GetEnumerator()
    {
        return _bonuses.GetEnumerator();
    }

    /// <summary>
    /// Moves the wrapped collection's own cursor, so this object and the collection share one
    /// position.
    /// </summary>
    public bool MoveNext()
    {
        return _bonuses.MoveNext();
    }

    public void Reset()
    {
        _bonuses.Reset();
    }

    public object Current
    {
        get
        {
            return _bonuses.Current;
        }
    }

    public Bonuses PreviousBonuses
    {
        get
        {
            return _prevBonuses;
        }
    }
}
