/*
 * Keeps rating entries grouped by RatingType, plus a remaining-time counter for each type. The
 * constructor registers Global, BrutalTop and BestGears in both maps, so lookups for those types
 * find a key. The ratings reader looks entries up, adds new ones, sets remaining time and calls
 * Sort. The Get overloads return new arrays, so callers can't reorder the stored lists, but the
 * entries themselves are shared.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
    public class RatingsList : IData
    {
        private Dictionary<RatingType, List<Rating>> _ratings;
        private Dictionary<RatingType, int> _timeRemaning;

        public RatingsList()
        {
            _ratings = new Dictionary<RatingType, List<Rating>>();
            _timeRemaning = new Dictionary<RatingType, int>();
            CreateDictionaryPairFor(RatingType.Global);
            CreateDictionaryPairFor(RatingType.BrutalTop);
            CreateDictionaryPairFor(RatingType.BestGears);
        }

        public void Add(Rating rating)
        {
            if(rating == null) return;

            // Entries go to the list for their own Type with no duplicate check, so callers look
            // up first. A type that the constructor did not register throws KeyNotFoundException.
            _ratings[rating.Type].Add(rating);
        }

        public Rating[] Get(RatingType ratingType)
        {
            return _ratings[ratingType].ToArray();
        }

        public int GetTimeRemaning(RatingType ratingType)
        {
            return _timeRemaning[ratingType];
        }

        public void SetTimeRemaning(RatingType ratingType, int timeRemaning)
        {
            _timeRemaning[ratingType] = timeRemaning;
        }

        public Rating[] Get(string userName)
        {
            var results = new List<Rating>();
            // Scans every type's list, so one user may get several entries, for example one Global
            // entry per character plus one BrutalTop entry.
            foreach (var pair in _ratings)
            {
                results.AddRange(pair.Value.FindAll(c => c.UserName == userName));
            }
            return results.ToArray();
        }

        public Rating[] Get(RatingType ratingType, string userName)
        {
            return _ratings[ratingType].FindAll(c => c.UserName == userName).ToArray();
        }

        public GlobalRating GetGlobalFor(string userName, CharacterType characterType)
        {
            // Returns null when no entry matches both the name and the character.
            return (GlobalRating) _ratings[RatingType.Global].Find(
                c => c.UserName == userName && (c as GlobalRating).Character == characterType);
        }

        private void CreateDictionaryPairFor(RatingType ratingType)
        {
            // The guards keep a repeated call from throwing on Dictionary.Add; remaining time
            // starts at 0.
            if(!_ratings.ContainsKey(ratingType))
            {
                _ratings.Add(ratingType, new List<Rating>());
            }
            if (!_timeRemaning.ContainsKey(ratingType))
            {
                _timeRemaning.Add(ratingType, 0);
            }
        }

        internal void Sort(RatingType ratingType)
        {
            // Orders by Place ascending, so places 3, 1, 2 become 1, 2, 3; List.Sort is unstable,
            // so entries with equal places may swap.
            _ratings[ratingType].Sort((rating, rating1) =>
            {
                if (rating.Place>rating1.Place)
                {
                    return 1;
                }
                else if (rating.Place<rating1.Place)
                {
                    return -1;
                }
                return 0;
            });
        }
    }
}
