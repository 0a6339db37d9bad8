/*
 * Describes a campaign opponent whose identity, AI and look are fixed at construction. Silver, Bet
 * and HasScrollFragmente have internal setters, so code in the same assembly can change them
 * later. The six constructors differ only in which values they accept, and any numeric value left
 * out becomes 0.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.Handlers;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Events;
using com.VelteRel.Games.TribalFight.AI;

namespace com.VelteRel.Games.TribalFight.Ladder
{
	/// <summary>
	/// Campaign opponent; constructors without an id use "none", and Rating is 0 unless given.
	/// </summary>
	public class Opponent
	{
		/// <summary>
		/// Readonly fields are assigned only in the constructors below, so they cannot change after
		/// the object is built.
		/// </summary>
		public readonly string Id;
		public readonly string Nickname;
		public readonly CharacterType Character;
		public readonly IAIOpponent Ai;
		public readonly int AvatarId;
		public readonly int AuraId;
		public readonly int Rating;
		public int Silver { get; internal set; }
		public int Bet { get; internal set; }
		public bool HasScrollFragmente {get;internal set;}

		/// <summary>
		/// Without a nickname, Nickname stays null.
		/// </summary>
		public Opponent(CharacterType character, IAIOpponent ai, bool hasScrollFragmente = false)
		{
			Id = "none";
			Character = character;
			Ai = ai;
			AvatarId = 0;
			AuraId = 0;
			Rating = 0;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}

		/// <summary>
		/// Calling (character, ai, 3) gives AvatarId 3, AuraId 0 and no scroll fragment.
		/// </summary>
		public Opponent(CharacterType character, IAIOpponent ai, int avatarId, bool hasScrollFragmente = false)
		{
			Id = "none";
			Character = character;
			Ai = ai;
			AvatarId = avatarId;
			AuraId = 0;
			Rating = 0;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}

		/// <summary>
		/// Calling (character, ai, 3, 7) gives AvatarId 3 and AuraId 7, while (character, ai, 3,
		/// true) picks the previous overload because true is not an int.
		/// </summary>
		public Opponent(CharacterType character, IAIOpponent ai, int avatarId, int auraId, bool hasScrollFragmente = false)
		{
			Id = "none";
			Character = character;
			Ai = ai;
			AvatarId = avatarId;
			AuraId = auraId;
			Rating = 0;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}

		/// <summary>
		/// The nickname comes first here, so a call with one string followed by a CharacterType
		/// picks this overload, while the id forms need two strings.
		/// </summary>
		public Opponent(string nickname, CharacterType character, IAIOpponent ai, int avatarId = 0, int auraId = 0, bool hasScrollFragmente = false)
		{
			Id = "none";
			Nickname = nickname;
			Character = character;
			Ai = ai;
			AvatarId = avatarId;
			AuraId = auraId;
			Rating = 0;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}

		public Opponent(string id, string nickname, CharacterType character, IAIOpponent ai, int avatarId = 0, int auraId = 0, bool hasScrollFragmente = false)
		{
			Id = id;
			Nickname = nickname;
			Character = character;
			Ai = ai;
			AvatarId = avatarId;
			AuraId = auraId;
			Rating = 0;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}

		/// <summary>
		/// Only this constructor sets Rating; Silver always starts at 0 and Bet at its default.
		/// </summary>
		public Opponent(string id, string nickname, CharacterType character, IAIOpponent ai, int avatarId = 0, int auraId = 0, int rating = 0, bool hasScrollFragmente = false)
		{
			Id = id;
			Nickname = nickname;
			Character = character;
			Ai = ai;
			AvatarId = avatarId;
			AuraId = auraId;
			Rating = rating;
			Silver = 0;
			HasScrollFragmente = hasScrollFragmente;
		}
	}
}
