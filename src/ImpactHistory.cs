/*
 * Fighter wrapper recording action types in order; its indexer folds out-of-range indexes back.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

public class ImpactHistory : FighterWrapper
{
    private List<ActionType> _history;

    public ImpactHistory(IFighter childHandler) : base(childHandler)
    {
        _history = new List<ActionType>();
    }

    public bool IsUsed { get; private set; }

    public void Add(ActionType actionType)
    {
        _history.Add(actionType);
    }

    public int Count { get { return _history.Count; } }

    /// <summary>
    /// Negative indexes read entry 0, and indexes past the end return the fighter's LastAction.
    /// With two entries, index 5 gives LastAction and index -1 gives the first entry.
    /// </summary>
    public ActionType this[int index]
    {
        get
        {
            index = index < 0 ? 0 : index;
            return index < _history.Count ? _history[index] : this.LastAction;
        }
    }

    public void Clear()
    {
        _history.Clear();
    }
}
