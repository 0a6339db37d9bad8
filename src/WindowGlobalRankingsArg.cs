/*
 * Holds the rankings list, its rating type and a hide callback for WindowRankings. The list is
 * taken as GlobalRating[] and stored as Rating[]. Type comes from the first entry; a null or empty
 * list leaves the enum's default value.
 */
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ratings.Data;

public class WindowGlobalRankingsArg : IWindowRankingsArg, IParameter
{
    private Rating[] _ranks;
    private Action _hideAction;

    private RatingType _ratingType;

    public WindowGlobalRankingsArg(GlobalRating[] ranks, Action hideAction, bool glob)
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
    /// Runs the callback given to the constructor; a null callback is ignored.
    /// </summary>
    public void Hide()
    {
        if (_hideAction != null)
        {
            _hideAction();
        }
    }
}
