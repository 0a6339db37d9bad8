/*
 * Result codes for logging an analytics event, logging verbosity levels and a user gender value,
 * each with explicit integer values.
 */
namespace Analytics
{
	public enum EventRecordStatus : int {
		Failed = 0,
		Recorded = 1,
		UniqueCountExceeded = 2,
		ParamsCountExceeded = 3,
		LogCountExceeded = 4,
		LoggingDelayed = 5,
	}

	public enum LogLevel : int {
		None = 0,
		CriticalOnly = 1,
		Debug = 2,
		All = 3,
	}

	public enum UserGender : int {
		None = 0,
		Male = 1,
		Female = 2,
	}
}
