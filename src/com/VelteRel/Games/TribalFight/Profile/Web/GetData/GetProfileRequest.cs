/*
 * Describes the profile download. GetProfileRequest targets the users profile endpoint and names
 * GetProfileResponse as the reply type. The nested classes map JSON fields by the names in their
 * JsonName attributes. GetProfileResult carries the nickname, provider, money, scroll counters,
 * characters, three item id lists and finished tutorials, which GetProfileDsr applies to game
 * state.
 */
using System;

using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

namespace com.VelteRel.Games.TribalFight.Profile.Web.GetData
{
    class GetProfileRequest : RequestBase
    {
        public GetProfileRequest()  : base(@"/api/v1/users/profile", typeof(GetProfileResponse))
        {
            this.Method = "profile";
        }
    }

    class GetProfileResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetProfileResult Result;
    }

    class GetProfileResult : IDataSource
    {
        [JsonName(Name = "nickname")]
        public string Nickname;

        /// <summary>
        /// Parsed but not used by GetProfileDsr, which takes the id from the DAO instead.
        /// </summary>
        [JsonName(Name = "identity")]
        public string Identity;

        /// <summary>
        /// GetProfileDsr compares this value against "direct" and "facebook".
        /// </summary>
        [JsonName(Name = "provider")]          
        public string provider;

        [JsonName(Name = "rating")]
        public int Rating;

        [JsonName(Name = "money")]
        public DSMoney Money;

        [JsonName(Name = "scrolls")]
        public DSScroll Scrolls;

        [JsonName(Name = "characters")]
        public DSCharacter[] Characters;

        /// <summary>
        /// Owned item ids; GetProfileDsr unlocks each one and makes it available, and a missing or
        /// empty list makes every item unavailable.
        /// </summary>
        [JsonName(Name = "items")]             
        public int[] Items;

        /// <summary>
        /// Ids that GetProfileDsr equips after the availability pass.
        /// </summary>
        [JsonName(Name = "active_items")]
        public int[] ActiveItems;

        /// <summary>
        /// Ids that GetProfileDsr only unlocks, without making them available.
        /// </summary>
        [JsonName(Name = "unlock_items")]      
        public int[] UnlockItems;

        [JsonName(Name = "tutorials")]
        public string[] Tutorials;
    }

    class DSMoney
    {
        [JsonName(Name = "gold")]
        public int Gold;

        [JsonName(Name = "silver")]
        public int Silver;
    }

    class DSScroll
    {
        [JsonName(Name = "collected")]
        public int Collected;

        [JsonName(Name = "fragments")]
        public int Fragments;


        /// <summary>
        /// The JSON key is the singular "win" even though the field is Wins.
        /// </summary>
        [JsonName(Name = "win")]
        public int Wins;

        [JsonName(Name = "num_fights")]
        public int NumFights;
    }

    class DSCharacter
    {

        /// <summary>
        /// Must match a CharacterType member name, or GetProfileDsr's Enum.Parse throws.
        /// </summary>
        [JsonName(Name = "type")]
        public string Type;
        [JsonName(Name = "level")]
        public int Level;

        [JsonName(Name = "exp")]
        public int Experience;

        /// <summary>
        /// A nonzero value opens the character in GetProfileDsr and is reduced by one to give the
        /// avatar index.
        /// </summary>
        [JsonName(Name = "avatar")]
        public int AvatarId;

        [JsonName(Name = "aura")]
        public int AuraId;

        [JsonName(Name = "rating")]
        public int Rating;
    }

    class DSItem : IDataSource
    {
        [JsonName(Name = "items")]
        public int[] Items;
    }

    class DSAward : IDataSource
    {
        [JsonName(Name = "daily")]
        public DSAwardDaily Daily;

        [JsonName(Name = "brutal")]
        public DSAwardBrutal[] Brutal;

        [JsonName(Name = "best_gear")]
        public DSAwardBestGears BestGear;
    }

    /// <summary>
    /// Public because the public DSGlobalRating exposes a public field of this type, and C#
    /// requires that field's type to be at least as accessible.
    /// </summary>
    public class DSAwardDaily : IDataSource
    {
        [JsonName(Name = "silver")]
        public int Silver;

        [JsonName(Name = "scroll")]
        public int Scroll;
    }

    class DSAwardBrutal : IDataSource
    {
        [JsonName(Name = "character")]
        public string Character;

        [JsonName(Name = "challenge")]
        public DSChallenge Challenge;
    }

    class DSChallenge : IDataSource
    {
        [JsonName(Name = "ready")]
        public bool Ready;

        [JsonName(Name = "time")]
        public int Time;

        [JsonName(Name = "cost")]
        public int Cost;
    }

    class DSAwardBestGears : IDataSource
    {
        [JsonName(Name = "items")]
        public int[] Items;
    }
}
