/*
 * Callback type that receives the Friend an accept action concerns.
 */
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Friends
{
    public delegate void AcceptCallback(Friend friend);
}
