using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class ReadyArenaRequest : RequestBase
    {
        public ReadyArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
        {
            // The handler reads only Ok, as for close.
            Method = "ready";
        }
    }
}
