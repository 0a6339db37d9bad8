using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Where the two fighters stand on the arena's five move points (1 to 5, as FighterMoveController
/// sets them). The fighter who started on the left stands on the lower point until the two swap sides;
/// Distance is the number of points between them, 0 when they stand together.
/// </summary>
public class DistanceManager
{
    private const int LastPoint = 5;
    private const int LeftStartPoint = 2;
    private const int RightStartPoint = 4;

    private static DistanceManager _instance;

    private IFighter _left;
    private int _leftPoint;
    private int _rightPoint;

    public static DistanceManager I
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DistanceManager();
            }
            return _instance;
        }
    }

    public int Distance
    {
        get { return System.Math.Abs(_rightPoint - _leftPoint); }
    }

    public void SetFighters(IFighter first, IFighter second)
    {
        _left = first.GetComponent<FighterDirection>().FirstDirection == DirectionType.Left ? first : second;
        Reset();
    }

    public void SetPoint(IFighter fighter, int point)
    {
        if (IsLeft(fighter))
        {
            _leftPoint = point;
        }
        else
        {
            _rightPoint = point;
        }
    }

    /// <summary>
    /// Points left behind the fighter before its end of the arena.
    /// </summary>
    public int PointsToEnd(IFighter fighter)
    {
        return IsLeft(fighter) ? _leftPoint - 1 : LastPoint - _rightPoint;
    }

    public bool IsEnd(IFighter fighter)
    {
        return PointsToEnd(fighter) == 0;
    }

    /// <summary>
    /// Back to the points both fighters start a round on.
    /// </summary>
    public void Reset()
    {
        _leftPoint = LeftStartPoint;
        _rightPoint = RightStartPoint;
    }

    private bool IsLeft(IFighter fighter)
    {
        return _left != null && fighter.ID == _left.ID;
    }
}
