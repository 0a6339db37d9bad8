/*
 * Rank entry parameter: id, nickname, character, value, place, power, both WinSreak and WinStrike,
 * colorInt, a social avatar image URL, an Award and a RatingType.
 */
using System;
using com.VelteRel.Games.TribalFight.Awards.Data;

namespace com.VelteRel.Games.TribalFight
{
    public interface IRankWidgetArg : IParameter
    {
        string Id { get; }
        string Nickname { get; }
        CharacterType CharacterType { get; }
        int Value { get; }
        int Place { get; }
        int Power { get; }
        int WinSreak { get; }
        int WinStrike { get; }
        int colorInt { get; }
        string SocialAvatarImageUrl { get; }
        Award Award { get; }
        RatingType Type { get; }
    }
}
