/*
 * Merges a global ratings result into a RatingsList. Each entry is matched by nickname and
 * character type, or created and added if no match exists. It is then updated with its place,
 * avatar image and award. The list is sorted once for the global rating type after all entries are
 * merged. Nothing happens unless the target is a RatingsList and the source holds a non-null
 * rating array.
 */
using System;

using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Rankings.Web.Global;
using com.VelteRel.Games.TribalFight.Ratings.Web.Data;

using com.VelteRel.Games.TribalFight.Awards.Data;

using Debug = com.VelteRel.Debug.DebugManager;

namespace com.VelteRel.Games.TribalFight.Ratings.DataSourceReaders
{
    public class GlobalDsr : DataSourceReaderCore
    {
        public GlobalDsr() : base(typeof(GlobalRatingResults))
        {

        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var list = data as RatingsList;
            var globalRatingResults = source as GlobalRatingResults;

            if (list != null && globalRatingResults != null && globalRatingResults.Ratings != null)
            {
                for (int i = 0, n = globalRatingResults.Ratings.Length; i < n; i++)
                {
                    var dsGlobalRating = globalRatingResults.Ratings[i];
                    // An entry with an unknown character name is skipped, so the rest of the loop
                    // still runs.
                    CharacterType characterType;
                    if (!Enum.TryParse(dsGlobalRating.Character, out characterType))
                    {
                        continue;
                    }

                    // A match is updated in place, so re-reading a result adds no duplicate
                    // nickname and character pairs; this method removes nothing, so entries
                    // missing from a newer result stay in the list.
                    var globalRating = list.GetGlobalFor(dsGlobalRating.Nickname, characterType);
                    if (globalRating == null)
                    {
                        globalRating = new GlobalRating(dsGlobalRating.Nickname, characterType);

                        list.Add(globalRating);
                    }

                    globalRating.SocialAvatarImage = dsGlobalRating.SocialAvatarInage;   
                    globalRating.Place = dsGlobalRating.Place;
                    // A fresh Award replaces the old one every time, so an entry with no award
                    // data ends up with an empty Award rather than its earlier values.
                    globalRating.Award = new Award();
                    if(dsGlobalRating.Award != null)
                    {
                        globalRating.Award.Silver = dsGlobalRating.Award.Silver;
                        globalRating.Award.Scrolls = dsGlobalRating.Award.Scroll;
                    }
                }

                list.Sort(RatingType.Global);
            }
        }
    }
}
