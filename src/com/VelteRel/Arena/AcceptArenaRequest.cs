using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class AcceptArenaRequest : RequestBase
    {
        public AcceptArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
        {
            // The handler reads only Ok, as for close.
            Method = "accept";
        }
    }
}
