/*
 * Read-only rating entry: board type, user name, avatar image, place and award.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight.Ratings.Data
{
  public interface IRating
  {
    RatingType Type { get; }

    string UserName { get; }

    string SocialAvatarImage { get; }

    int Place { get; }

    Award Award { get; }
  }
}
