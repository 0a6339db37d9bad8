/*
 * Holds the event-name strings paired with the token keys: two login entries, Free1 to Free3,
 * Tutorial, IAP1 to IAP10 and LVL2 to LVL10. Each value is "adjust_event_" plus the member name
 * with its case kept, so Free2 gives "adjust_event_Free2".
 */
namespace com.VelteRel.Adjust
{
    /// <summary>
    /// Event names. Each constant pairs by member name with one in AdjustEventTockens, so rename
    /// both together.
    /// </summary>
    public static class AdjustEvents
    {
        public const string LoginUniq = "adjust_event_LoginUniq";
        public const string Login = "adjust_event_Login";
		public const string Free1 = "adjust_event_Free1";
		public const string Free2 = "adjust_event_Free2";
		public const string Free3 = "adjust_event_Free3";
		public const string Tutorial = "adjust_event_Tutorial";
		public const string IAP1 = "adjust_event_IAP1";
		public const string IAP2 = "adjust_event_IAP2";
		public const string IAP3 = "adjust_event_IAP3";
		public const string IAP4 = "adjust_event_IAP4";
		public const string IAP5 = "adjust_event_IAP5";
		public const string IAP6 = "adjust_event_IAP6";
		public const string IAP7 = "adjust_event_IAP7";
		public const string IAP8 = "adjust_event_IAP8";
		public const string IAP9 = "adjust_event_IAP9";
		public const string IAP10 = "adjust_event_IAP10";
		/// <summary>
		/// Level entries begin at LVL2 here just as in the token list; adding LVL1 or LVL11 means
		/// adding the same member name to both classes so the pairing by name still holds.
		/// </summary>
		public const string LVL2 = "adjust_event_LVL2";
		public const string LVL3 = "adjust_event_LVL3";
		public const string LVL4 = "adjust_event_LVL4";
		public const string LVL5 = "adjust_event_LVL5";
		public const string LVL6 = "adjust_event_LVL6";
		public const string LVL7 = "adjust_event_LVL7";
		public const string LVL8 = "adjust_event_LVL8";
		public const string LVL9 = "adjust_event_LVL9";
		public const string LVL10 = "adjust_event_LVL10";
    }
}
