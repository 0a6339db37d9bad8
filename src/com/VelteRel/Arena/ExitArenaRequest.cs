using com.VelteRel.Web;

namespace com.VelteRel.Arena
{
    class ExitArenaRequest : RequestBase
    {
        public ExitArenaRequest() : base("/api/v1/arena", typeof(SimpleArenaResponse))
        {
            // The handler reads only Ok, as for close.
            Method = "exit";
        }
    }
}
