/*
 * JSON shape of the best-gears section: a remaining-time counter and an array of entries. Each
 * entry has a place, nickname, power, avatar image and an award whose item ids the ratings reader
 * resolves to items.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Games.TribalFight.Ratings.Web.Data
{
    class DSBestGearsRating
    {
        [JsonName(Name="ratings")]
        public DSBestGearsRatingArray[] Ratings;

        [JsonName(Name="time_remaning")]
        public int TimeRemaning;
    }

    class DSBestGearsRatingArray
    {
        [JsonName(Name="place")]
        public int Place;

        [JsonName(Name="nickname")]
        public string Nickname;

        [JsonName(Name="power")]
        public int Power;

        [JsonName(Name = "time_remaning")]
        public int TimeRemaning;

        [JsonName(Name = "image")] 
        public string SocialAvatarInage;

        [JsonName(Name = "award")] 
        public DSBestGearsAward Award;
    }

    class DSBestGearsAward
    {
        [JsonName(Name = "items")]
        public int[] Items;
    }
}
