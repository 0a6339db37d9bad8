/*
 * Adds exactly one distance case per analysis, after the inner analyzers' cases, and bases it only
 * on DistanceManager's point gap without reading either fighter argument.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Close when the fighters stand together, Far otherwise.
/// </summary>
public class DistanceAnalyzer : EnvironmentAnalyzerWrapper
{
    public DistanceAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        // At round start the points are 2 and 4, giving distance 2 and so Far; only equal points
        // give Close.
        cases.Add(DistanceManager.I.Distance == 0 ? CaseType.Close : CaseType.Far);
    }
}
