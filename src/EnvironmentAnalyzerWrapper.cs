using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Chain link: the cases of the inner analyzers come first, then the ones this link adds for the
/// fighter (the bot) and its opponent.
/// </summary>
public abstract class EnvironmentAnalyzerWrapper : IEnvironmentAnalyzer
{
    private readonly IEnvironmentAnalyzer _child;

    protected EnvironmentAnalyzerWrapper(IEnvironmentAnalyzer child)
    {
        _child = child;
    }

    public CaseType[] Analyze(IFighter fighter)
    {
        List<CaseType> cases = new List<CaseType>(_child.Analyze(fighter));
        Analyze(fighter, Fighters.I.GetOpponentFor(fighter), cases);
        return cases.ToArray();
    }

    protected abstract void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases);
}
