/*
 * JSON shape of the brutal-top section: remaining time plus entries with place, nickname, both win
 * counters, avatar image, and an award that names a character as a string.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Ratings.Web.Data
{
    class DSBrutalTopRating
    {
        [JsonName(Name="time_remaning")]
        public int TimeRemaning;

        [JsonName(Name="ratings")]
        public DSBrutalTopRatingArray[] Ratings;
    }

    class DSBrutalTopRatingArray
    {
        [JsonName(Name = "place")] 
        public int Place;

        [JsonName(Name="nickname")]
        public string Nickname;

        [JsonName(Name = "win_sreak")] 
        public int WinSreak;

        /// <summary>
        /// The initializer gives -1 until a win_strike value is assigned.
        /// </summary>
        [JsonName(Name = "win_strike")] 
        public int WinStrike = -1;

        [JsonName(Name="image")]
        public string SocialAvatarInage;

        [JsonName(Name = "award")] 
        public DSBrutalTopAward Award;


    }

    class DSBrutalTopAward
    {
        [JsonName(Name = "character")]
        public string Character;
    }
}
