using com.VelteRel.Games.TribalFight;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.TribalFight.Data.Character;
using com.VelteRel.Games.TribalFight.Settings;

/// <summary>
/// Wait window argument carrying no data.
/// </summary>
public class WindowWaitArg : IWindowWaitArg
{
    public WindowWaitArg()
    {

    }
}
