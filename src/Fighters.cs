/*
 * Process-wide registry of the fighters in a match, created lazily on first access to I. Init
 * fills an id dictionary used for lookup and opponent search, and keeps the passed array for
 * enumeration. The registry is also its own enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class Fighters : IEnumerator, IEnumerable
{
    private static Fighters _instance;
    public static Fighters I
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Fighters();
            }
            return _instance;
        }
    }

    private Dictionary<string, IFighter> _fighters;
    private IFighter[] _arrFighters;

    private Fighters()
    {
        _fighters = new Dictionary<string, IFighter>();
    }

    /// <summary>
    /// A null argument leaves the previous set untouched. Duplicate ids keep only the first fighter
    /// in the dictionary, while the array keeps all of them.
    /// </summary>
    public void Init(params IFighter[] fighters)
    {
        if (fighters == null) return;

        _fighters.Clear();

        foreach (var f in fighters)
            if (!_fighters.ContainsKey(f.ID))
                _fighters.Add(f.ID, f);
        _arrFighters = fighters;
    }

    public IFighter Get(string fighterId)
    {
        if (_fighters.ContainsKey(fighterId))
            return _fighters[fighterId];
        return null;
    }

    public IFighter GetOpponentFor(IFighter fighter)
    {
        if (fighter == null) return null;
        return GetOpponentFor(fighter.ID);
    }

    /// <summary>
    /// Returns the first registered fighter whose id differs from the given one, or null; with more
    /// than two fighters, which one is returned depends on dictionary order.
    /// </summary>
    public IFighter GetOpponentFor(string id)
    {
        if (string.IsNullOrEmpty(id) || _fighters == null) return null;
        foreach (var v in _fighters)
            if (v.Key != id)
                return v.Value;
        return null;
    }

    /// <summary>
    /// Returns this same object after resetting it, so two loops over the registry at once share
    /// one position.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        Reset();
        return this;
    }

    private int _index = -1;
    
    /// <summary>
    /// With an empty array the index -1 already equals Length - 1, so enumeration ends at once;
    /// finishing a pass resets the index for the next foreach.
    /// </summary>
    public bool MoveNext()
    {
        if (_index == _arrFighters.Length - 1)
        {
            Reset();
            return false;
        }
        _index++;
        return true;
    }

    public void Reset()
    {
        _index = -1;
    }

    public object Current
    {
        get { return _arrFighters[_index]; }
    }
}
