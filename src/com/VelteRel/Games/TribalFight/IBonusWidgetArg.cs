/*
 * Window parameter exposing a single float bonus Value.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IBonusWidgetArg : IParameter
    {
        float Value { get; }
    }
}
