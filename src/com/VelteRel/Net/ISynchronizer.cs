/*
 * Anything with a plain Sync call, the same shape that the client and server declare.
 */
namespace com.VelteRel.Net
{
    public interface ISynchronizer
    {
        void Sync();
    }
}
