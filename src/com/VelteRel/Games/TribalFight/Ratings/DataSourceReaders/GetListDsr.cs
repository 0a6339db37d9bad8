/*
 * Merges a ratings response into a RatingsList. Each of the three sections (Global, Brutal,
 * BestGear) is handled only when present. Every incoming entry updates the matching stored entry,
 * or a new entry is created and added. The type's list is then re-sorted by place, and the Brutal
 * and BestGear sections also store their remaining time. Stored entries that are absent from the
 * response stay in the list with their old place.
 */
using System;
using Privanor;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using com.VelteRel.Games.TribalFight.Ratings.Web.Data;
using com.VelteRel.Games.TribalFight.Ratings.Web.GetList;

namespace com.VelteRel.Games.TribalFight.Ratings.DataSourceReaders
{
    public class GetListDsr : DataSourceReaderWrapper
    {
        public GetListDsr(IDataSourceReader reader) : base(reader, typeof(RatingsListResults))
        {
        }

        protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
        {
            var ratingsList = data as RatingsList;
            var results = source as RatingsListResults;

            // The reader acts only when data is a RatingsList and the source is
            // RatingsListResults; any other pairing is ignored without error.
            if (ratingsList != null && results != null)
            {
                if(results.Global != null)
                {
                    for (var i = 0; i < results.Global.Length; i++)
                    {
                        var dsGlobalRating = results.Global[i];
                        // An entry whose character name is not a CharacterType member is skipped,
                        // so the rest of the loop still runs.
                        CharacterType character;
                        if (!Enum.TryParse(dsGlobalRating.Character, out character))
                        {
                            continue;
                        }
                        // Global entries are matched on nickname and character together, so one
                        // user can hold a separate entry per character.
                        var globalRating = ratingsList.GetGlobalFor(dsGlobalRating.Nickname, character);

                        if (globalRating == null)
                        {
                            globalRating = new GlobalRating(dsGlobalRating.Nickname, character);
                            ratingsList.Add(globalRating);
                        }

                        globalRating.SocialAvatarImage = dsGlobalRating.SocialAvatarInage;
                        globalRating.Place = dsGlobalRating.Place;
                        // A fresh Award replaces the old one every time, so an entry whose new
                        // data has no award ends up with an empty Award instead of keeping the
                        // previous one.
                        globalRating.Award = new Award();
                        if (dsGlobalRating.Award != null)
                        {
                            globalRating.Award.Silver = dsGlobalRating.Award.Silver;
                            globalRating.Award.Scrolls = dsGlobalRating.Award.Scroll;
                        }
                    }
                    // Sorting after the loop places new and updated entries by place, so stored
                    // places 5 and 2 plus a new place 1 give the order 1, 2, 5.
                    ratingsList.Sort(RatingType.Global);
                }

                if (results.Brutal != null)
                {
                    for (int i = 0; i < results.Brutal.Ratings.Length; i++)
                    {
                        var dsRating = results.Brutal.Ratings[i];
                        // BrutalTop entries are matched on nickname only; if several exist, the
                        // first one is reused.
                        var ratings = ratingsList.Get(RatingType.BrutalTop, dsRating.Nickname);
                        BrutalTopRating rating = null;
                        if (ratings!=null && ratings.Length > 0)
                        {
                            // The as-cast yields null if the first match isn't a BrutalTopRating,
                            // and a new entry is then added beside it.
                            rating = ratings[0] as BrutalTopRating;
                        }

                        if (rating == null)
                        {
                            rating = new BrutalTopRating(dsRating.Nickname);
                            ratingsList.Add(rating);
                        }

                        rating.SocialAvatarImage = dsRating.SocialAvatarInage;
                        rating.Place = dsRating.Place;
                        rating.WinSreak = dsRating.WinSreak;
                        rating.WinStrike = dsRating.WinStrike;
                        rating.Award = new Award();
                        CharacterType awardCharacter;
                        // The award character is set only when its name parses as a CharacterType;
                        // otherwise the Award keeps its default.
                        if (dsRating.Award != null && Enum.TryParse(dsRating.Award.Character, out awardCharacter))
                        {
                            rating.Award.Character = awardCharacter;
                        }

                    }
                    // Remaining time is stored per type, so GetTimeRemaning(BrutalTop) returns
                    // this section's value.
                    ratingsList.SetTimeRemaning(RatingType.BrutalTop, results.Brutal.TimeRemaning);
                    ratingsList.Sort(RatingType.BrutalTop);
                }

                if (results.BestGear != null)
                {
                    for (int i = 0; i < results.BestGear.Ratings.Length; i++)
                    {
                        var dsRating = results.BestGear.Ratings[i];
                        // Uses the same nickname-only matching as the brutal section.
                        var ratings = ratingsList.Get(RatingType.BestGears, dsRating.Nickname);
                        BestGearsRating rating = null;
                        if (ratings!=null && ratings.Length>0)
                        {
                            rating = ratings[0] as BestGearsRating;
                        }

                        if (rating == null)
                        {
                            rating = new BestGearsRating(dsRating.Nickname);
                            ratingsList.Add(rating);
                        }

                        rating.SocialAvatarImage = dsRating.SocialAvatarInage;
                        rating.Place = dsRating.Place;
                        rating.Power = dsRating.Power;
                        rating.Award = new Award();
                        if (dsRating.Award != null && dsRating.Award.Items != null)
                        {
                            // Item ids are resolved through ItemsManager into the item objects of
                            // the award.
                            rating.Award.Items = ItemsManager.I.Items.Get(dsRating.Award.Items);
                        }

                    }
                    ratingsList.SetTimeRemaning(RatingType.BestGears, results.BestGear.TimeRemaning);
                    ratingsList.Sort(RatingType.BestGears);
                }
            }
        }
    }
}
