/*
 * Callback type that receives the Friend a decline action concerns.
 */
using com.VelteRel.Friends.Data;

namespace com.VelteRel.Friends
{
    public delegate void DeclineCallback(Friend friend);
}
