/*
 * Indexed LadderStep lookup alongside a Count of steps.
 */
using com.VelteRel.Games.TribalFight.Ladder;

namespace com.VelteRel.Games.TribalFight
{
    public interface ILadderWidgetArg : IParameter
    {
        LadderStep GetStepAt(int index);
        int Count { get; }
    }
}
