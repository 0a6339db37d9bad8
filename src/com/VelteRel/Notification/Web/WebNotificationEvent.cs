/*
 * Flat record in which every notification arrives from the server. All notification kinds share
 * this one shape, and each kind uses only some of its fields. JsonName maps each field to its JSON
 * key. TimeLeft, ScheduledAt and StartsIn are kept as raw strings and are not parsed here.
 */
using System;
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.Data.Events;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Matching.Data;
using com.VelteRel.Matching.Web;

namespace com.VelteRel.Notification.Web
{
    public class WebNotificationEvent : IEvent, IData
    {
        [JsonName(Name="num")]
        public int Number;
        [JsonName(Name="type")]
        public NotificationType Type;
        [JsonName(Name="fromId")]
        public string FromId;
        [JsonName(Name="fromNick")]
        public string FromNickname;
        [JsonName(Name="id")]
        public string Id;
        [JsonName(Name="status")]
        public FriendBattleResultStatus StatusOfBattle;
        /// <summary>
        /// Read from the key from, which is separate from fromId above.
        /// </summary>
        [JsonName(Name="from")]
        public string InviteToBattleFriendId;
        [JsonName(Name="code")]
        public string CodeOfInviteToBattle;
        /// <summary>
        /// Bidding state carried by friend-battle events.
        /// </summary>
        [JsonName (Name = "state")]
        public Matching.Web.InviteFriendSync.BiddingData State;
        [JsonName(Name="duelId")]
        public string DuelId;
        [JsonName(Name="timeLeft")]
        public string TimeLeft;
        [JsonName(Name="betId")]
        public string BetId;
        [JsonName(Name="result")]
        public bool Result;
        [JsonName(Name="message")]
        public string Message;
        [JsonName(Name="battleId")]
        public string BattleId;
        [JsonName(Name="connData")]
        public ConnectionData ConnectionData;
        [JsonName(Name="winnerValue")]
        public int WinnerValue;
        [JsonName(Name="cancel")]
        public bool Cancel;
        [JsonName(Name="scheduledAt")]
        public string ScheduledAt;
        [JsonName(Name="startsIn")]
        public string StartsIn;
        [JsonName(Name="arenaId")]
        public int ArenaId;
        [JsonName(Name="weaponGroupId")]
        public int WeaponGroupID;
    }
}
