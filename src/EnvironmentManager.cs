using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data.Fighter;

/// <summary>
/// Holds the analyzer chain the key-core step builds; the AI asks it which cases apply to its
/// fighter.
/// </summary>
public class EnvironmentManager
{
    private static EnvironmentManager _instance;

    private IEnvironmentAnalyzer _analyzer;

    public static EnvironmentManager I
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EnvironmentManager();
            }
            return _instance;
        }
    }

    public void Init(IEnvironmentAnalyzer analyzer)
    {
        _analyzer = analyzer;
    }

    public CaseType[] AnalyzeFor(IFighter fighter)
    {
        return _analyzer.Analyze(fighter);
    }
}
