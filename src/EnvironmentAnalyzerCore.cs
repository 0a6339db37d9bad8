using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Innermost link of the analyzer chain; it finds no case itself.
/// </summary>
public class EnvironmentAnalyzerCore : IEnvironmentAnalyzer
{
    public CaseType[] Analyze(IFighter fighter)
    {
        return new CaseType[0];
    }
}
