/*
 * Shapes the reply to getFriendshipList. The result holds an array of raw friend entries under
 * friends, each with an id, a nickname, online and in-battle flags, and a FriendState. The
 * in-battle flag comes from the key battle. The DAO hands the whole result to its reader chain, so
 * these entries are FriendDataTmp records rather than Friend objects.
 */
using com.VelteRel.Web;
using com.VelteRel.Friends.Data;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Friends.Web.GetFriendshipList
{
    internal class GetFriendshipListResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetFriendshipListResult Result;
    }

    internal class GetFriendshipListResult : IDataSource
    {
        [JsonName(Name = "friends")]
        public FriendDataTmp[] Friends;
    }

    internal class FriendDataTmp
    {
        [JsonName(Name = "id")] public string Id;
        [JsonName(Name = "nickname")] public string Nickname;
        [JsonName(Name = "online")] public bool Online;
        [JsonName(Name = "battle")] public bool InBattle;
        [JsonName(Name = "state")] public FriendState State { get; set; }
    }

} // !namespace
