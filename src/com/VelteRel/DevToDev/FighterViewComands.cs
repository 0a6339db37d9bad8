/*
 * Integer codes and string keys for fighter direction, attacks and tags, declared as compile-time
 * constants.
 */
namespace com.VelteRel.DevToDev
{
    public static class FighterViewComands
    {
		#region Commands

		/// <summary>
		/// Direction codes: zero is none, one is forward, and the negative values are the two
		/// backward variants.
		/// </summary>
		public const int DIR_NULL = 0;
		public const int DIR_FORWARD = 1;
		public const int DIR_BECKWARD = -1;
		public const int DIR_ROLBECK = -2;

		/// <summary>
		/// Attack codes run from 1 to 7, with 0 meaning none.
		/// </summary>
		public const int K_NULL = 0;
		public const int K_SKICK = 1;
		public const int K_KICK = 2;
		public const int K_PUNCH = 3;
		public const int K_SPUNCH = 4;
		public const int K_SWIPE = 5;
		public const int K_TROW = 6;
		public const int K_SUPERKICK = 7;

		/// <summary>
		/// Each H_ code is the negated K_ code with the same suffix, for example H_PUNCH = -3
		/// mirrors K_PUNCH = 3; K_SUPERKICK has no negative counterpart.
		/// </summary>
		public const int H_SKICK = -1;
		public const int H_KICK = -2;
		public const int H_PUNCH = -3;
		public const int H_SPUNCH = -4;
		public const int H_SWIPE = -5;
		public const int H_TROW = -6;

        /// <summary>
        /// Const values are copied into calling code at compile time, so changing a value requires
        /// rebuilding the code that uses it.
        /// </summary>
        public const string AC_PunchesId = "punchesId";
        public const string AC_IsBlock = "isBlock";
        public const string AC_MoveDir = "moveDir";
        public const string AC_MoveDirEnd = "moveDirEnd";
		public const string AC_AnimationState = "animationState";
		
		/// <summary>
		/// Each tag value equals its constant name without the AT_ prefix, except AT_SK_Tag.
		/// </summary>
		public const string AT_StrongKick_Tag = "StrongKick_Tag";
		public const string AT_Kick_Tag = "Kick_Tag";
		public const string AT_Punch_Tag = "Punch_Tag";
		public const string AT_StrongPunch_Tag = "StrongPunch_Tag";

		public const string AT_Trow_Tag = "Trow_Tag";
		
		public const string AT_StrongKickHit_Tag = "StrongKickHit_Tag";
		public const string AT_KickHit_Tag = "KickHit_Tag";
		public const string AT_PunchHit_Tag = "PunchHit_Tag";
		public const string AT_StrongPunchHit_Tag = "StrongPunchHit_Tag";
		public const string AT_Swipe_Tag = "Swipe_Tag";
		public const string AT_SwipeHit_Tag = "SwipeHit_Tag";

		public const string AT_SK_Tag = "SuperKick_Tag";

        public const string AC_IsFient = "IsFint";
        #endregion

	}
}
