/*
 * Adapts one Rating into the row data RankWidget reads, plus a row index used for colouring. Most
 * getters handle a null rating by returning an empty string, 0 or null. Values specific to one
 * type are read only when the rating's Type matches, by casting to GlobalRating, BestGearsRating
 * or BrutalTopRating.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Ratings.Data;

public class RankWidgetArg : IRankWidgetArg, IParameter
{
    private Rating _rank;
    public RankWidgetArg(Rating rank, int cInt)
    {
        _rank = rank;

        colorInt = cInt;
    }

    public string Id
    {
        get { return string.Empty; }
    }
    public string Nickname
    {
        get { return _rank != null ? _rank.UserName : string.Empty; }
    }
    public CharacterType CharacterType
    {
        get
        {
            // Assumes that a rating with Type Global is a GlobalRating; otherwise the as cast
            // yields null before the property read.
            return (_rank != null && _rank.Type == RatingType.Global) ?
            (_rank as GlobalRating).Character : CharacterType.None;
        }
    }
    public int Value
    {
        get { return _rank != null ? _rank.Place : 0; }
    }
    public int Power
    {
        get
        {
            return (_rank != null && _rank.Type == RatingType.BestGears) ?
            (_rank as BestGearsRating).Power : 0;
        }
    }
    public int WinSreak
    {
        get
        {
            return (_rank != null && _rank.Type == RatingType.BrutalTop) ?
            (_rank as BrutalTopRating).WinSreak : 0;
        }
    }

    public int WinStrike
    {
        get
        {
            // Returns -1 rather than 0 when the rating is missing or is not BrutalTop.
            return (_rank != null && _rank.Type == RatingType.BrutalTop) ?
            (_rank as BrutalTopRating).WinStrike : -1;
        }
    }

    public int Place
    {
        get { return _rank != null ? _rank.Place : 0; }
    }

    /// <summary>
    /// Row index supplied by WindowRankings; -1 marks the player's own row.
    /// </summary>
    public int colorInt { get; private set; }

    public string SocialAvatarImageUrl
    {
        get
        {
            return _rank != null ? _rank.SocialAvatarImage : string.Empty;
        }
    }

    public Award Award
    {
        get
        {
            return _rank != null ? _rank.Award : null;
        }
    }

    /// <summary>
    /// Reads _rank without a null check, so this getter needs a non-null rating.
    /// </summary>
    public RatingType Type
    {
        get
        {
            return _rank.Type;
        }
    }
}
