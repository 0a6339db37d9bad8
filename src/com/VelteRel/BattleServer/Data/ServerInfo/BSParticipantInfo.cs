/*
 * Server info layer that holds two participant JSON strings from arguments and turns them into
 * Participant objects on the first lookup by id. The first GetParticipant call deserializes both
 * strings with JsonFxSerializer, caches the results in a list and logs the raw and parsed values.
 * Later calls only search that cache. Participant mirrors the JSON shape: an id plus a data block
 * with nickname, game id, active items and weapons.
 */
using System.Collections.Generic;
using com.VelteRel.BattleServer.CommandLineArguments;
using com.VelteRel.Debug;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Serializer;
using com.VelteRel.Web;
using com.VelteRel.Account.Web.SinglePlay;

namespace com.VelteRel.BattleServer.Data.ServerInfo
{
    public class BSParticipantInfo : BSServerInfoWrapper
    {
        /// <summary>
        /// Null until the first GetParticipant call; after it, the list holds two entries in
        /// argument order, first then second.
        /// </summary>
        private List<Participant> _participants;

        private BSStringArgument _participantJson1;
        private BSStringArgument _participantJson2;

        public BSParticipantInfo(BSStringArgument participantJson1, BSStringArgument participantJson2, IBSServerInfoData child)
            : base(child)
        {
            _participantJson1 = participantJson1;
            _participantJson2 = participantJson2;
        }

        public Participant GetParticipant(string id)
        {
            if (_participants == null)
            {
                JsonFxSerializer serializer = new JsonFxSerializer();

                _participants = new List<Participant>();

                DebugManager.Log("_participantJson1 = " + _participantJson1.Value + " _participantJson2 = " + _participantJson2.Value);

                DebugManager.Log("_participant1 = " + 
                                 serializer.Deserialize(_participantJson1.Value, typeof (Participant)) +
                                 " _participant2 = " +
                                 serializer.Deserialize(_participantJson2.Value, typeof (Participant)));

                _participants.Add(
                    serializer.Deserialize(_participantJson1.Value, typeof (Participant)) as Participant);
                _participants.Add(
                    serializer.Deserialize(_participantJson2.Value, typeof (Participant)) as Participant);
            }

            // Returns the first cached participant whose ID equals id by ordinal string
            // comparison, or null when neither one matches.
            return _participants.Find(c => c.ID == id);
        }
    }

    public class Participant
    {
        [JsonName(Name = "id")]
        public string ID;
        [JsonName(Name = "data")]
        public ParticipantData Data;

        public class ParticipantData
        {
            [JsonName(Name = "nickname")]
            public string Nickname;
            [JsonName(Name = "gameId")]
            public string GameId;
            [JsonName(Name = "activeItems")]
            public string[] ActiveItems;
            [JsonName(Name = "activeWeapons")]
            public WeaponBag[] weapon;
        }

    }
}
