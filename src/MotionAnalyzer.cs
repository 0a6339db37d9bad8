using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Which way the opponent is moving, if it moves.
/// </summary>
public class MotionAnalyzer : EnvironmentAnalyzerWrapper
{
    public MotionAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        Move move = opponent.Root.GetComponent<Move>();
        // A standing opponent adds no case; any direction other than Forward counts as backward.
        if (move.IsMoving)
        {
            cases.Add(move.Direction == Move.DirectionType.Forward ? CaseType.OpponentMoveToForward : CaseType.OpponentMoveToBackward);
        }
    }
}
