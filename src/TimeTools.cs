using System;
using System.Globalization;

/// <summary>
/// Date and duration helpers. Dates are kept as invariant "MM/dd/yyyy HH:mm:ss" strings, with the
/// fraction of a second when there is one, so that a saved date reads back exactly.
/// </summary>
public static class TimeTools
{
    private const string DateFormat = "MM/dd/yyyy HH:mm:ss.FFFFFFF";

    /// <summary>
    /// Formats seconds with format's {0} hours (not wrapped at a day), {1} minutes and {2} seconds,
    /// each written with numberFormat, e.g. ("{0}:{1}:{2}", "00") gives "150:20:05".
    /// </summary>
    public static string ConvertSecondsToStringFormat(double seconds, string format, string numberFormat)
    {
        TimeSpan span = TimeSpan.FromSeconds(seconds);
        return string.Format(format, ((int)span.TotalHours).ToString(numberFormat), span.Minutes.ToString(numberFormat), span.Seconds.ToString(numberFormat));
    }

    public static string ConvertDateTimeToString(DateTime time)
    {
        return time.ToString(DateFormat, CultureInfo.InvariantCulture);
    }

    public static DateTime ConvertStringToDateTime(string time)
    {
        return DateTime.Parse(time, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Seconds left of a duration that began at start, as of now (negative once it is over).
    /// </summary>
    public static double GetTimeRemaining(double durationSeconds, DateTime start, DateTime now)
    {
        return durationSeconds - (now - start).TotalSeconds;
    }
}
