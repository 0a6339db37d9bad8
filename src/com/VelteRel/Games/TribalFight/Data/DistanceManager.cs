/*
 * Holds a fixed table of DistanceHitData entries and answers whether a given distance counts as
 * close enough for a hit. Each entry pairs two CharacterType values and an ActionType with a
 * float. One shared object is reached through Instance, whose getter builds it on first use. The
 * constructor fills the list once, and nothing in this class changes it afterwards. Each
 * IsHitDistance overload narrows the table by whichever of Opponent1, Opponent2 and Action it
 * receives, then asks List.Find whether any remaining entry passes the same distance test.
 * Overloads that take an action first turn combo actions into plain ones through Combo, so combo
 * moves reuse the ranges of ordinary moves.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;

namespace com.VelteRel.Games.TribalFight.Data
{
	public class DistanceManager 
	{
		/// <summary>
		/// Filled only in the constructor with 16 blocks of 11 entries, 176 in all. There is one
		/// block for each ordered pair drawn from TigerBlue, Pantera, Panda and Bull, and one entry
		/// per action inside each block. Duplicates are not checked; a repeated key would only give
		/// Find one more entry that could match.
		/// </summary>
		private List<DistanceHitData> _distanceHitDatas;

		/// <summary>
		/// Set only by the Instance getter; the constructor reads this field but never assigns it.
		/// </summary>
		private static DistanceManager _instance;
		/// <summary>
		/// Lazy accessor: the first read runs the constructor and builds all 176 entries, so that
		/// cost falls on whichever caller touches Instance first. Later reads return the same
		/// stored object.
		/// </summary>
		public static DistanceManager Instance
		{
			get
			{
				// Null only until the first read; after that this branch is skipped for the life
				// of the process, since nothing resets the field.
				if (_instance == null)
				{
					_instance = new DistanceManager();
				}

				return _instance;
			}
		}

		/// <summary>
		/// Refuses to build a second table once the shared object exists. The check only looks at
		/// _instance. A direct new DistanceManager() made before the getter has ever run succeeds,
		/// and that object is not stored in _instance, so the getter will still build its own.
		/// </summary>
		public DistanceManager()
		{
			if (_instance != null)
			{
				// A plain Exception with no message. After Instance has been read, any direct
				// construction ends here.
				throw new Exception();
			}

			// The list is created before the adds so every overload can call Find on it. Entries
			// go in source order, but each overload only tests whether Find returns non-null.
			// Because of that, the order of blocks, and of actions within a block, never changes a
			// result.
			_distanceHitDatas = new List<DistanceHitData>();
			// TigerBlue with TigerBlue. This block lists StrongKick fifth while every later block
			// lists it second, which makes no difference to lookups. Its float arguments match the
			// TigerBlue/Pantera block exactly. TigerBlue blocks hold the largest values in the
			// table, up to 8 for StrongKick and SuperKick.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.Kick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.StrongPunch, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.Swipe, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.StrongKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.Throw, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.SuperKick, 8f));
			// The three RageStrike entries and BonusImpact get 6 in this block and in every other
			// block of the table.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.TigerBlue, ActionType.BonusImpact, 6));

			// TigerBlue with Pantera. These values are repeated exactly in the TigerBlue/Bull
			// block below.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.Kick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.StrongKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.StrongPunch, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.Swipe, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.Throw, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.SuperKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Pantera, ActionType.BonusImpact, 6));

			// TigerBlue with Panda. It differs from the TigerBlue/Pantera block only in Kick,
			// which is 6 here instead of 6.5.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.StrongKick, 8));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.StrongPunch, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.Swipe, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.Throw, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.SuperKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Panda, ActionType.BonusImpact, 6));

			// TigerBlue with Bull; same values as the TigerBlue/Pantera block.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.Kick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.StrongKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.StrongPunch, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.Swipe, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.Throw, 7f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.SuperKick, 8f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.TigerBlue, CharacterType.Bull, ActionType.BonusImpact, 6));

			// Pantera first. All four Pantera blocks carry identical values, from 5 for Punch to 6
			// for Swipe, Throw, SuperKick and the rest. For Pantera as Opponent1, the Opponent2
			// filter therefore never changes an outcome.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.Kick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.StrongPunch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.Throw, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.SuperKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.TigerBlue, ActionType.BonusImpact, 6));

			// Pantera with Pantera; identical to the other Pantera blocks.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.Kick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.StrongPunch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.Throw, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.SuperKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Pantera, ActionType.BonusImpact, 6));

			// Pantera with Panda; identical to the other Pantera blocks.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.Kick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.StrongPunch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.Throw, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.SuperKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Panda, ActionType.BonusImpact, 6));

			// Pantera with Bull; identical to the other Pantera blocks.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.Kick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.StrongPunch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.Throw, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.SuperKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Pantera, CharacterType.Bull, ActionType.BonusImpact, 6));

			// Panda with TigerBlue. The Panda/Panda block repeats these values exactly. Swipe,
			// Throw and SuperKick reach 6.5, the largest values for Panda first.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.StrongKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.StrongPunch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.TigerBlue, ActionType.BonusImpact, 6));

			// Panda with Pantera. Compared with Panda/TigerBlue, StrongKick drops to 5 and Punch
			// to 5.5.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.StrongKick, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.Punch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.StrongPunch, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Pantera, ActionType.BonusImpact, 6));

			// Panda with Panda; same values as Panda/TigerBlue.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.StrongKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.Punch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.StrongPunch, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Panda, ActionType.BonusImpact, 6));

			// Panda with Bull. Compared with Panda/TigerBlue, StrongKick is 5.5 and Punch is 5.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.StrongPunch, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Panda, CharacterType.Bull, ActionType.BonusImpact, 6));

			// Bull with TigerBlue. The Bull/Pantera block repeats these values. StrongKick and
			// StrongPunch are 5, lower than Kick at 6.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.Kick, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.StrongKick, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.Punch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.StrongPunch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.TigerBlue, ActionType.BonusImpact, 6));

			// Bull with Pantera; same values as Bull/TigerBlue.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.Kick, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.StrongKick, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.Punch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.StrongPunch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.Swipe, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Pantera, ActionType.BonusImpact, 6));

			// Bull with Panda. It differs from Bull/TigerBlue only in Swipe, which is 6 here.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.StrongKick, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.Punch, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.StrongPunch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.Throw, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.SuperKick, 6.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.RageStrike1, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Panda, ActionType.BonusImpact, 6));

			// Bull with Bull. Nothing in this block exceeds 6, unlike the other Bull blocks, which
			// reach 6.5.
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.Kick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.StrongKick, 5.5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.Punch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.StrongPunch, 5f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.Swipe, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.Throw, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.SuperKick, 6f));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.RageStrike1, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.RageStrike2, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.RageStrike3, 6));
			_distanceHitDatas.Add(new DistanceHitData(CharacterType.Bull, CharacterType.Bull, ActionType.BonusImpact, 6));
		}

		/// <summary>
		/// Applies no filter, so it is true when any of the 176 entries passes. Given the test
		/// below, this means distance is below the largest Distance in the table plus 2. Any
		/// negative distance passes, and NaN fails every comparison, so it returns false.
		/// </summary>
		public bool IsHitDistance(float distance)
		{
			// The condition Math.Abs(d - D) < 2 || d < D reduces to d < D + 2. Below D the right
			// side already holds; at or above D the gap is d - D. Example with D = 6.5: 8.4 gives
			// a gap of 1.9 and passes. 8.5 gives exactly 2, is not below 6.5, and fails.
			return _distanceHitDatas.Find(c => Math.Abs(distance - c.Distance) < 2f ||  distance < c.Distance) != null;
		}

		/// <summary>
		/// Filters on the action alone across every character pair. The answer is therefore set by
		/// the largest Distance that action has anywhere in the table, not by the fighters actually
		/// involved.
		/// </summary>
		public bool IsHitDistance(ActionType action, float distance)
		{
			// Combo actions have no entries of their own, so they are mapped to a plain action
			// first. If the mapped value has no entries, Find returns null and the method returns
			// false.
			if (Combo.IsComboAction(action))
			{
				// The parameter is reassigned before the lambda below captures it. Find runs right
				// away, so the comparison sees the mapped value, not the combo value.
				action = Combo.ConvertComboActionToAction(action);
			}

			// Same distance test as the unfiltered overload, applied only to entries whose Action
			// equals the possibly mapped action.
			return _distanceHitDatas.Find(c => c.Action == action && (Math.Abs(distance - c.Distance) < 2f || distance < c.Distance)) != null;
		}

		/// <summary>
		/// Filters on Opponent1 only. For any of the four listed characters this spans 44 entries,
		/// four blocks of 11. The result is true when distance is under the largest of those
		/// Distances plus 2. No combo mapping is needed because no action is compared.
		/// </summary>
		public bool IsHitDistance(CharacterType opponent1, float distance)
		{
			// A CharacterType outside the four used in the table matches nothing, so Find returns
			// null and the result is false whatever the distance.
			return _distanceHitDatas.Find(c => c.Opponent1 == opponent1 && (Math.Abs(distance - c.Distance) < 2f || distance < c.Distance)) != null;
		}

		/// <summary>
		/// Filters on both characters, which narrows the table to one block of 11 entries. The pair
		/// is ordered: (Panda, Bull) and (Bull, Panda) are separate blocks with different values.
		/// </summary>
		public bool IsHitDistance(CharacterType opponent1, CharacterType opponent2, float distance)
		{
			// Still no action filter, so the widest-reaching action in the chosen block decides
			// the answer. The distance is checked against whichever of the 11 entries allows the
			// most.
			return _distanceHitDatas.Find(c => c.Opponent1 == opponent1 && c.Opponent2 == opponent2 && (Math.Abs(distance - c.Distance) < 2f || distance < c.Distance)) != null;
		}

		/// <summary>
		/// The most specific check. The current table holds exactly one entry per ordered pair and
		/// action, so the result is simply distance &lt; that entry's Distance + 2. Example: if the
		/// matching entry's Distance is 5.5, a distance of 7.4 passes and 7.5 fails. A key with no
		/// entry returns false.
		/// </summary>
		public bool IsHitDistance(CharacterType opponent1, CharacterType opponent2, ActionType actionType, float distance)
		{
			// Same combo mapping as the action-only overload. It runs before the lambda captures
			// actionType, so Find compares against the mapped action.
			if (Combo.IsComboAction(actionType))
			{
				actionType = Combo.ConvertComboActionToAction(actionType);
			}

			// Find stops at the first match. Only null versus non-null is used, so which entry it
			// returns never matters here.
			return _distanceHitDatas.Find(c => c.Opponent1 == opponent1 && c.Opponent2 == opponent2 && c.Action == actionType && (Math.Abs(distance - c.Distance) < 2f || distance < c.Distance)) != null;
		}
	}
}
