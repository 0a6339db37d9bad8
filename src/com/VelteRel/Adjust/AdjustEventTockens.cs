/*
 * Holds string constants, one per tracked event: two login entries, Free1 to Free3, Tutorial, IAP1
 * through IAP10 and LVL2 through LVL10, with no LVL1. Each value is "ADJUST_TOKEN_" followed by an
 * upper-case form of the member name, as LoginUniq maps to "ADJUST_TOKEN_LOGIN_UNIQ".
 */
namespace com.VelteRel.Adjust
{
    /// <summary>
    /// Tokens looked up by the same member names as AdjustEvents. Keep the two lists in step.
    /// </summary>
    public static class AdjustEventTockens
    {
        /// <summary>
        /// Being const, these values are copied into any assembly that reads them, so changing one
        /// needs those callers rebuilt.
        /// </summary>
        public const string LoginUniq = "ADJUST_TOKEN_LOGIN_UNIQ";
        public const string Login = "ADJUST_TOKEN_LOGIN";
		public const string Free1 = "ADJUST_TOKEN_FREE1";
		public const string Free2 = "ADJUST_TOKEN_FREE2";
		public const string Free3 = "ADJUST_TOKEN_FREE3";
		public const string Tutorial = "ADJUST_TOKEN_TUTORIAL";
		public const string IAP1 = "ADJUST_TOKEN_IAP1";
		public const string IAP2 = "ADJUST_TOKEN_IAP2";
		public const string IAP3 = "ADJUST_TOKEN_IAP3";
		public const string IAP4 = "ADJUST_TOKEN_IAP4";
		public const string IAP5 = "ADJUST_TOKEN_IAP5";
		public const string IAP6 = "ADJUST_TOKEN_IAP6";
		public const string IAP7 = "ADJUST_TOKEN_IAP7";
		public const string IAP8 = "ADJUST_TOKEN_IAP8";
		public const string IAP9 = "ADJUST_TOKEN_IAP9";
		public const string IAP10 = "ADJUST_TOKEN_IAP10";
		public const string LVL2 = "ADJUST_TOKEN_LVL2";
		public const string LVL3 = "ADJUST_TOKEN_LVL3";
		public const string LVL4 = "ADJUST_TOKEN_LVL4";
		public const string LVL5 = "ADJUST_TOKEN_LVL5";
		public const string LVL6 = "ADJUST_TOKEN_LVL6";
		public const string LVL7 = "ADJUST_TOKEN_LVL7";
		public const string LVL8 = "ADJUST_TOKEN_LVL8";
		public const string LVL9 = "ADJUST_TOKEN_LVL9";
		public const string LVL10 = "ADJUST_TOKEN_LVL10";
	}
}
