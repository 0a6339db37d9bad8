/*
 * Waiting indicator parameter that Play starts and Stop halts.
 */
namespace com.VelteRel.Games.TribalFight
{
    public interface IHourglassWaitingWidgetArg : IParameter
    {
        void Play();
        void Stop();
    }
}
