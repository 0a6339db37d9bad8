/*
 * Returns the CaseType situations that apply to a given fighter.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;

namespace com.VelteRel.Games.TribalFight
{
    public interface IEnvironmentAnalyzer
    {
        CaseType[] Analyze(IFighter fighter);
    }
}
