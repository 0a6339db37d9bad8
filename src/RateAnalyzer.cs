/*
 * Adds two speed cases to the case list, first the opponent's and then the bot fighter's.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// The speed type of both characters.
/// </summary>
public class RateAnalyzer : EnvironmentAnalyzerWrapper
{
    public RateAnalyzer(IEnvironmentAnalyzer child)
        : base(child)
    {
    }

    protected override void Analyze(IFighter fighter, IFighter opponent, List<CaseType> cases)
    {
        // Any speed other than Faster counts as the slow case, for both entries.
        cases.Add(opponent.Data.Character.Speed == CharacterSpeedType.Faster ? CaseType.OpponentFast : CaseType.OpponentSlowe);
        cases.Add(fighter.Data.Character.Speed == CharacterSpeedType.Faster ? CaseType.BotFast : CaseType.BotSlowe);
    }
}
