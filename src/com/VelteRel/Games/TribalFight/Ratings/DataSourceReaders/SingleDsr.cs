/*
 * Merges a single player's rating from the response into the ratings list. It finds the global
 * entry by nickname and character, or adds a new one, and overwrites place and avatar each time.
 */
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Ratings.Web.Single;
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight.Ratings.DataSourceReaders
{
    public class SingleDsr : DataSourceReaderWrapper
    {
        public SingleDsr(IDataSourceReader child):base(child, typeof(SingleResults))
        { }

        protected override void ReadCore<T>(com.VelteRel.IData data, T source, DataSourceReaderCallback callback = null)
        {
            RatingsList storage = data as RatingsList;
            SingleResults results = source as SingleResults;

            if (storage != null && results != null && results.Rating != null)
            {
                // Enum.Parse throws ArgumentException when the character name is not a
                // CharacterType member.
                CharacterType characterType = (CharacterType)Enum.Parse(typeof(CharacterType), results.Rating.Character);
                GlobalRating global = storage.GetGlobalFor( results.Rating.Nickname, characterType);
                if ( global == null)
                {
                    global = new GlobalRating(results.Rating.Nickname, characterType);
                    storage.Add(global);
                }

                global.Place = results.Rating.Place;
                global.SocialAvatarImage = results.Rating.SocialAvatarInage;

                // A fresh Award replaces the old one on every read, so an entry whose response
                // lacks an award loses its earlier silver and scroll values.
                global.Award = new Award();
                if (results.Rating.Award != null)
                {
                    global.Award.Silver = results.Rating.Award.Silver;
                    global.Award.Scrolls = results.Rating.Award.Scroll;
                }
            }
        }
    }
}
