/*
 * Takes debug messages for logging.
 */
namespace com.VelteRel.Debug
{
    public interface IDebuger
    {
        void Log(string msg);
    }
}
