using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// A charged breaker on the opponent's side, an uncharged one on the bot's.
/// </summary>
public class BreakerAnalyzer : EnvironmentAnalyzerWrapper
{
    public BreakerAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        if (opponent.Root.GetComponent<Breaker>().IsActivated)
        {
            cases.Add(CaseType.OpponentBreakerOn);
        }
        if (!fighter.Root.GetComponent<Breaker>().IsActivated)
        {
            cases.Add(CaseType.BotBreakerOff);
        }
    }
}
