/*
 * Mark parameter with On and Off calls and an IsMarked query.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IMarkWidgetArg : IParameter
    {
        void On();
        void Off();
        bool IsMarked { get; }
    }
}
