using System;
using System.Collections.Generic;

/// <summary>
/// Turns spans of seconds and Unix times into the short texts the screens show, e.g. "2d 5h".
/// Negative spans count as 0.
/// </summary>
public static class TimeUtil
{
	private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static DateTime UnixToDateTime(long unixSeconds)
	{
		return UnixEpoch.AddSeconds(unixSeconds);
	}

	/// <summary>
	/// The two largest units: "2d 5h", "5h 3m", "3m 20s", "20s".
	/// </summary>
	public static string ShortTimeString(long seconds)
	{
		return string.Join(" ", Terms(seconds, 2, true));
	}

	/// <summary>
	/// The largest unit only, in the past: "5h ago".
	/// </summary>
	public static string ShortTimeStringPastTenseOneTerm(long seconds)
	{
		return Terms(seconds, 1, true)[0] + " ago";
	}

	/// <summary>
	/// Every unit down to minutes, and seconds when asked for, then the suffix: "2d 5h 3m".
	/// </summary>
	public static string RelativeTimeString(long seconds, string suffix = "", bool includeSeconds = true)
	{
		return string.Join(" ", Terms(seconds, 4, includeSeconds)) + suffix;
	}

	/// <summary>
	/// The two largest units in the past: "5h 3m ago".
	/// </summary>
	public static string RelativeTimeStringPastTenseMediumFormat(long seconds)
	{
		return ShortTimeString(seconds) + " ago";
	}

	/// <summary>
	/// Days, hours and minutes ahead: "in 2d 5h 3m".
	/// </summary>
	public static string RelativeTimeStringFutureTenseShortFormatDayHourMinute(long seconds)
	{
		return "in " + string.Join(" ", Terms(seconds, 3, false));
	}

	/// <summary>
	/// A King of the Hill countdown clock: "05:03:20", with the days in front when there are any:
	/// "2d 05:03:20".
	/// </summary>
	public static string SetupKingOfTheHillTimerString(long seconds)
	{
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0L, seconds));
		string clock = string.Format("{0:00}:{1:00}:{2:00}", span.Hours, span.Minutes, span.Seconds);
		return span.Days > 0 ? span.Days + "d " + clock : clock;
	}

	/// <summary>
	/// Up to maxTerms units from the largest that is not 0; always at least one term.
	/// </summary>
	private static List<string> Terms(long seconds, int maxTerms, bool includeSeconds)
	{
		TimeSpan span = TimeSpan.FromSeconds(Math.Max(0L, seconds));
		long[] values = { (long)span.TotalDays, span.Hours, span.Minutes, span.Seconds };
		string[] units = { "d", "h", "m", "s" };
		int unitCount = includeSeconds ? 4 : 3;
		List<string> terms = new List<string>();
		for (int i = 0; i < unitCount && terms.Count < maxTerms; i++)
		{
			if (values[i] > 0 || terms.Count > 0)
			{
				terms.Add(values[i] + units[i]);
			}
		}
		if (terms.Count == 0)
		{
			terms.Add("0" + units[unitCount - 1]);
		}
		return terms;
	}
}
