using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// BotHealthHigh while the bot has more health than its opponent.
/// </summary>
public class HealthAnalyzer : EnvironmentAnalyzerWrapper
{
    public HealthAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        if (fighter.Data.Health > opponent.Data.Health)
        {
            cases.Add(CaseType.BotHealthHigh);
        }
    }
}
