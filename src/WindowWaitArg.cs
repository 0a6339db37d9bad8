/*
 * Wait-window argument that carries no data and does nothing on construction.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.BattleServer.Model.Data;

public class WindowWaitArg : IWindowWaitArg
{
    public WindowWaitArg()
    {

    }
}
