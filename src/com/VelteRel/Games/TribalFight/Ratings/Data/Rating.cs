/*
 * Base for rating entries: the type and user name come from the constructor, while readers fill
 * avatar, place and award through internal setters.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
    public abstract class Rating
    {
        public string UserName { get; private set; }

        public readonly RatingType Type;

        public string SocialAvatarImage { get; internal set; }

        public int Place { get; internal set; }

        public Award Award { get; internal set; }

        public Rating(RatingType type, string userName)
        {
            Type = type;
            UserName = userName;
        }

        /// <summary>
        /// The only way to rename an entry after construction.
        /// </summary>
        internal void ChangeUserName(string userName)
        {
            UserName = userName;
        }
    }
}
