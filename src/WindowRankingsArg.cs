/*
 * Same data holder as the global variant, but it accepts any Rating[]. Type is taken from the
 * first rating, so a mixed array is labelled with the first entry's type, and an empty or null
 * array leaves the enum default.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ratings.Data;

public class WindowRankingsArg : IWindowRankingsArg, IParameter
{
    private Rating[] _ranks;
    private Action _hideAction;

    private RatingType _ratingType;

    public WindowRankingsArg(Rating[] ranks, Action hideAction, bool glob)
    {
        _ranks = ranks;
        IsGlobal = glob;
        _hideAction = hideAction;

        if(_ranks != null && _ranks.Length > 0)
        {
            _ratingType = _ranks[0].Type;
        }
    }
    public Rating[] Ranks
    {
        get { return _ranks; }
    }

    public RatingType Type
    {
        get { return _ratingType; }
    }


    public bool IsGlobal
    {
        get;
        private set;
    }

    /// <summary>
    /// Called by WindowRankings.Hide after the window closes; a null callback is ignored.
    /// </summary>
    public void Hide()
    {
        if (_hideAction != null)
        {
            _hideAction();
        }
    }
}
