/*
 * Holds one shared lookup table from game actions to the animations that play them. The table is
 * built once in the private constructor and read through ConvertActionToAnimation and HasRelation.
 * A row is either generic (no owner and no opponent), keyed by owner, or keyed by opponent with
 * owner None. Lookups fall back from the most specific key to the generic one. Each tier uses
 * List.Find, so within a tier the earliest added row wins and a later duplicate is never reached.
 * An action with no row in any tier converts to AnimationActionType.None.
 */
using System.Collections.Generic;

namespace com.VelteRel.Games.TribalFight.Actions
{
	public class AnimationsConverter
	{
		/// <summary>
		/// Only the constructor fills this list, and no shown member adds or removes rows
		/// afterward. List order is therefore fixed and decides which match Find returns.
		/// </summary>
		private List<CharacterActionAnimationRelations> _relations;

		#region Singleton

		private static AnimationsConverter _instance;

		/// <summary>
		/// Creates the table on first access and returns the same instance on every later call.
		/// </summary>
		public static AnimationsConverter I
		{
			get
			{
				if (_instance == null)
				{
					_instance = new AnimationsConverter ();
				}
				return _instance;
			}
		}

		#endregion

		private AnimationsConverter ()
		{
			_relations = new List<CharacterActionAnimationRelations> ();

			#region No richtlogic
			// Generic rows have owner and opponent both None, so GetRelation(action) finds them
			// for any pair of characters. Converting ActionType.None gives
			// AnimationActionType.None, the same as an unmapped action; HasRelation is the way to
			// tell the two apart.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.None, AnimationActionType.None)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Still, AnimationActionType.Still)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.BreakUp, AnimationActionType.BreakUp)));
			#endregion

			#region Base actions
			// Base attacks map one to one onto animations of the same name.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Kick, AnimationActionType.Kick)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Punch, AnimationActionType.Punch)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.StrongPunch, AnimationActionType.StrongPunch)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Swipe, AnimationActionType.Swipe)));


			// Hit reactions for the four base attacks are also one to one and are shared by every
			// character.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.KickHit, AnimationActionType.KickHit)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.PunchHit, AnimationActionType.PunchHit)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.StrongPunchHit, AnimationActionType.StrongPunchHit)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.SwipeHit, AnimationActionType.SwipeHit)));

			// Blocks collapse onto three heights. Kick blocks play MediumBlock; punch, strong
			// punch and plain Block play UpperBlock; swipe blocks play LowerBlock.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.KickBlock, AnimationActionType.MediumBlock)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.PunchBlock, AnimationActionType.UpperBlock)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.StrongPunchBlock, AnimationActionType.UpperBlock)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.SwipeBlock, AnimationActionType.LowerBlock)));
			_relations.Add(new CharacterActionAnimationRelations(new ActionAnimationPair(ActionType.Block, AnimationActionType.UpperBlock)));
			// BlockHit is a generic one-to-one row, separate from the per-character
			// FireballBlockHit rows at the end of the table.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.BlockHit, AnimationActionType.BlockHit)));

			// Rage strikes play the same animation whoever performs them; only their hits differ
			// per character.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.RageStrike1, AnimationActionType.RageStrike1)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.RageStrike2, AnimationActionType.RageStrike2)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.RageStrike3, AnimationActionType.RageStrike3)));
			
			// Movement actions are generic and one to one.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.MoveForward, AnimationActionType.MoveForward)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.MoveBackward, AnimationActionType.MoveBackward)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Rollback, AnimationActionType.Rollback)));
			#endregion

			#region Char specific Action hits
			// These rows are keyed by opponent with owner None. The three-argument lookup picks
			// them when the opponent argument is TigerBlue, whatever the owner, because owner None
			// always passes its owner test.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.RageStrikeHit1, AnimationActionType.Tigr_RageStrikeHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.RageStrikeHit2, AnimationActionType.Tigr_RageStrikeHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.RageStrikeHit3, AnimationActionType.Tigr_RageStrikeHit3)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.RageStrikeHit1, AnimationActionType.Pantera_RageStrikeHit1)));
			// Example: ConvertActionToAnimation(RageStrikeHit2, Bull, Pantera) matches this row in
			// the first tier and returns Pantera_RageStrikeHit2.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.RageStrikeHit2, AnimationActionType.Pantera_RageStrikeHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.RageStrikeHit3, AnimationActionType.Pantera_RageStrikeHit3)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.RageStrikeHit1, AnimationActionType.Panda_RageStrikeHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.RageStrikeHit2, AnimationActionType.Panda_RageStrikeHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.RageStrikeHit3, AnimationActionType.Panda_RageStrikeHit3)));
			// Only these four characters have rage strike hit rows, and there is no generic
			// RageStrikeHit row. For any other opponent the three-tier lookup returns None. The
			// exception is owner None: then the owner-only tier matches the first opponent-keyed
			// row, the TigerBlue one.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.RageStrikeHit1, AnimationActionType.Bull_RageStrikeHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.RageStrikeHit2, AnimationActionType.Bull_RageStrikeHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.RageStrikeHit3, AnimationActionType.Bull_RageStrikeHit3)));
			#endregion

			#region Misc actions
			// BonusImpact reuses the RageStrike3 animation instead of having its own.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.BonusImpact, AnimationActionType.RageStrike3)));

			// FireBall maps to FireBall1, while FireBall2 has its own action and animation.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.FireBall, AnimationActionType.FireBall1)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.FireBall2, AnimationActionType.FireBall2)));

			// FireBallHit rows are keyed by opponent for eleven characters, with no generic
			// FireBallHit row. An unlisted opponent therefore gives None under the same rules as
			// the rage strike hits.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Tigr_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Panda_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Pantera_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Bull_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Kangaroo, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Kengoo_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Monkey, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Monkey_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Wolf, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Wolf_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Dragon, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Dragon_FireBallHit1)));
			// DragonRed shares the Dragon_ hit animation.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.DragonRed, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Dragon_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bat, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Bat_FireBallHit1)));
			// Bear shares the Bat_ hit animation.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bear, new ActionAnimationPair (ActionType.FireBallHit, AnimationActionType.Bat_FireBallHit1)));

			// FireBallHit2 rows follow the same opponent-keyed layout and the same sharing:
			// DragonRed uses Dragon_ animations and Bear uses Bat_ animations.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Tigr_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Panda_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Pantera_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Bull_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Kangaroo, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Kengoo_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Monkey, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Monkey_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Wolf, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Wolf_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Dragon, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Dragon_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.DragonRed, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Dragon_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bat, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Bat_FireBallHit2)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bear, new ActionAnimationPair (ActionType.FireBallHit2, AnimationActionType.Bat_FireBallHit2)));
			
			// These misc rows are generic, and several of them reuse another action's animation
			// instead of having their own.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.FallDown, AnimationActionType.FallDown)));
			// The animation name refers to one character, but this row is generic and applies to
			// every owner and opponent.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.UniqueCombo10Hit, AnimationActionType.PanteraCombo10FallDown)));
			// Activating and deactivating defence play DefFieldStart and DefFieldEnd respectively.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.DefenceActive, AnimationActionType.DefFieldStart)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.DefenceDeactive, AnimationActionType.DefFieldEnd)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.AuraStill, AnimationActionType.AuraStill)));
			// Empty, EmptyComboEnd, WatingLong and WatingShot all play the Empty animation, so
			// these four cannot be told apart from the animation alone.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Empty, AnimationActionType.Empty)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.EmptyComboEnd, AnimationActionType.Empty)));
			// Freez reuses the Still animation.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.Freez, AnimationActionType.Still)));
			// StrongIpmact reuses the StrongKick animation.
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.StrongIpmact, AnimationActionType.StrongKick)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.WatingLong, AnimationActionType.Empty)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.WatingShot, AnimationActionType.Empty)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.OutOfBalance, AnimationActionType.OutOfBalance)));
			_relations.Add (new CharacterActionAnimationRelations (new ActionAnimationPair (ActionType.BreakDefence, AnimationActionType.BreakDefence)));
			#endregion

            #region Feints
            // Feint rows are keyed by owner with opponent None. They are found only once an owner
            // is given; ConvertActionToAnimation(ActionType.Feint) alone returns None.
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.TigerBlue, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            // A failed feint plays the same FeintKick animation as a successful one.
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.TigerBlue, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));

            // Every character listed here maps both feint actions to FeintKick. The owner key only
            // decides whether any feint animation exists, and an owner missing from this list gets
            // None.
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Monkey, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Monkey, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bull, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bull, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Panda, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Panda, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Pantera, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Pantera, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Kangaroo, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Kangaroo, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bat, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bat, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Wolf, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Wolf, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Dragon, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Dragon, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.DragonRed, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.DragonRed, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bear, new ActionAnimationPair(ActionType.Feint, AnimationActionType.FeintKick)));
            _relations.Add(new CharacterActionAnimationRelations(CharacterType.Bear, new ActionAnimationPair(ActionType.FeintFaild, AnimationActionType.FeintKick)));
			#endregion

			#region Block hit
			// FireballBlockHit rows are keyed by opponent like FireBallHit. DragonRed and Bear
			// again share the Dragon_ and Bat_ animations.
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.TigerBlue, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Tigr_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Panda, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Panda_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Pantera, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Pantera_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bull, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Bull_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Kangaroo, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Kengoo_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Monkey, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Monkey_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Wolf, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Wolf_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Dragon, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Dragon_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.DragonRed, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Dragon_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bat, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Bat_Block_FireBallHit1)));
			_relations.Add (new CharacterActionAnimationRelations (CharacterType.None, CharacterType.Bear, new ActionAnimationPair (ActionType.FireballBlockHit, AnimationActionType.Bat_Block_FireBallHit1)));
			#endregion
		}

		/// <summary>
		/// Generic-only lookup that ignores owner- and opponent-keyed rows, so per-character
		/// actions such as Feint or FireBallHit return None here.
		/// </summary>
		public AnimationActionType ConvertActionToAnimation (ActionType action)
		{
			CharacterActionAnimationRelations relation = GetRelation (action);
			if (relation == null)
			{
				// ActionType.None also maps to None, so a None result does not by itself mean the
				// action is unmapped.
				return AnimationActionType.None;
			}
			return relation.Pair.Animation;
		}

		/// <summary>
		/// Two-tier lookup. It first tries any row whose owner equals the given owner, regardless
		/// of that row's opponent key, and then the generic row.
		/// </summary>
		public AnimationActionType ConvertActionToAnimation (CharacterType owner, ActionType action)
		{
			// Example: owner Wolf with Feint finds the Wolf feint row and returns FeintKick. Owner
			// Wolf with Kick has no Wolf row and falls back to the generic Kick row.
			CharacterActionAnimationRelations relation = GetRelation (action, owner) ?? GetRelation (action);
			if (relation == null)
			{
				return AnimationActionType.None;
			}
			return relation.Pair.Animation;
		}

		/// <summary>
		/// Three-tier lookup from most to least specific. It tries a row for this opponent (with
		/// this owner or owner None), then any row for this owner, then the generic row.
		/// </summary>
		public AnimationActionType ConvertActionToAnimation (ActionType action, CharacterType owner, CharacterType opponent)
		{
			// Example: FireBallHit with owner Bull and opponent Bear matches the Bear row in the
			// first tier and returns Bat_FireBallHit1. Punch with the same pair finds nothing in
			// the first two tiers and returns the generic Punch animation.
			CharacterActionAnimationRelations relation = GetRelation (action, owner, opponent) ?? GetRelation (action, owner) ?? GetRelation (action);
			if (relation == null)
			{
				return AnimationActionType.None;
			}
			return relation.Pair.Animation;
		}

		/// <summary>
		/// Runs the same three-tier search as the three-argument ConvertActionToAnimation but
		/// reports whether any row was found. This tells a real mapping to AnimationActionType.None
		/// apart from a miss.
		/// </summary>
		public bool HasRelation (ActionType action, CharacterType owner, CharacterType opponent)
		{
			CharacterActionAnimationRelations relation = GetRelation (action, owner, opponent) ?? GetRelation (action, owner) ?? GetRelation (action);
			return relation != null;
		}

		/// <summary>
		/// Matches only rows with both keys None. The opponent-keyed rows also have owner None but
		/// are excluded by the opponent test.
		/// </summary>
		private CharacterActionAnimationRelations GetRelation (ActionType action)
		{
			return _relations.Find (c => (c.Pair.Action == action && c.Owner == CharacterType.None && c.Opponent == CharacterType.None));
		}

		/// <summary>
		/// Tests only the owner and ignores the row's opponent key. With character None this
		/// matches the first opponent-keyed row for the action, for example the TigerBlue row for
		/// FireBallHit.
		/// </summary>
		private CharacterActionAnimationRelations GetRelation (ActionType action, CharacterType character)
		{
			return _relations.Find (c => (c.Pair.Action == action && c.Owner == character));
		}

		/// <summary>
		/// A row with owner None matches any owner argument, but the opponent must match exactly.
		/// An opponent argument of None therefore also matches generic rows and that owner's
		/// owner-keyed rows, and list order picks between them.
		/// </summary>
		private CharacterActionAnimationRelations GetRelation (ActionType action, CharacterType owner, CharacterType opponent)
		{
			return _relations.Find (c => (c.Pair.Action == action && (c.Owner == owner || c.Owner == CharacterType.None) && c.Opponent == opponent));
		}
	}
}
