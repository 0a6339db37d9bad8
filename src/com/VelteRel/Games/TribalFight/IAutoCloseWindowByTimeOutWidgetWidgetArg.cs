/*
 * Timeout parameter: UpdateTime advances it, Stop halts it, TimeValue reports it.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IAutoCloseWindowByTimeOutWidgetWidgetArg : IParameter
    {
        int TimeValue { get; }
        void UpdateTime(float dlTime);
        void Stop();
    }
}
