/*
 * Window parameter supplying an ordered array of CommandType values.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IBonusImpactWidgetArg : IParameter
    {
        CommandType[] Sequence { get; }
    }
}
