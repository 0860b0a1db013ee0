using System;

/// <summary>
/// Date and time helpers.
/// </summary>
public static class DateEx {

	/// <summary>
	/// A span of milliseconds as hours:minutes:seconds, each two digits at least: 3725000 gives
	/// 01:02:05, 90000000 gives 25:00:00. A negative span gives 00:00:00.
	/// </summary>
	public static string ToTime (long ms) {
		long s = ms > 0 ? ms / 1000 : 0;
		return string.Format ("{0:00}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
	}
}
