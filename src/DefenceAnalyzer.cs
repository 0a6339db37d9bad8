using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Whether the opponent holds its block.
/// </summary>
public class DefenceAnalyzer : EnvironmentAnalyzerWrapper
{
    public DefenceAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        // The opponent's root needs a Defence component; only an active block adds a case.
        if (opponent.Root.GetComponent<Defence>().IsActivated)
        {
            cases.Add(CaseType.OpponentInDefence);
        }
    }
}
