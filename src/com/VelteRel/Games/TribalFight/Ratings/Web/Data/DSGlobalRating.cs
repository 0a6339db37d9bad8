/*
 * Maps one global rating JSON entry: place, nickname, a character name that GlobalDsr parses into
 * CharacterType, an image string, and an award that may be null.
 */
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Games.TribalFight.Profile.Web.GetData;

namespace com.VelteRel.Games.TribalFight.Ratings.Web.Data
{
    public class DSGlobalRating
    {
        [JsonName(Name = "place")]
        public int Place;

        [JsonName(Name = "nickname")]
        public string Nickname;

        [JsonName(Name = "character")]
        public string Character;

        [JsonName(Name = "image")]
        public string SocialAvatarInage;


        [JsonName(Name = "award")]
        public DSAwardDaily Award;
    }
}
