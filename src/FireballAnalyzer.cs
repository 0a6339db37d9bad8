using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// A charged fireball on the opponent's side, an uncharged one on the bot's.
/// </summary>
public class FireballAnalyzer : EnvironmentAnalyzerWrapper
{
    public FireballAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        if (opponent.Root.GetComponent<Fireball>().IsActivated)
        {
            cases.Add(CaseType.OpponentFireballOn);
        }
        if (!fighter.Root.GetComponent<Fireball>().IsActivated)
        {
            cases.Add(CaseType.BotFireballOff);
        }
    }
}
