/*
 * Enums for an ad library: reasons a click fails, kinds of level progress and status-bar handling;
 * CBLevelType starts at 1, not 0.
 */
namespace ChartboostSDK
{
	public enum CBClickError : int {
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3,
	}

	public enum CBLevelType : int {
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5,
	}

	public enum CBStatusBarBehavior : int {
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2,
	}
}
