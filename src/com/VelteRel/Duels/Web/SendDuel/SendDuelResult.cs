/*
 * Result of sending a duel request: the new duel id, the friend's name and a message.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Duels.Web.SendDuel
{
	class SendDuelResult : IDataSource
	{
		[JsonName(Name = "duelId")] public string DuelId;
		[JsonName(Name = "friendName")] public string FriendName;
		[JsonName(Name = "message")] public string Message;
	}
}
