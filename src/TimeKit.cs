using System;
using System.Globalization;

/// <summary>
/// Dates and durations as text. Dates are in the server's zone, UTC+8, whatever the machine's.
/// </summary>
public static class TimeKit
{
    static readonly TimeSpan ServerZone = TimeSpan.FromHours(8);

    /// <summary>
    /// The server-zone date and time of a Unix time in seconds.
    /// </summary>
    public static DateTime getDateTime(long seconds)
    {
        return DateTimeOffset.FromUnixTimeSeconds(seconds).ToOffset(ServerZone).DateTime;
    }

    /// <summary>
    /// A Unix time in seconds written with a .NET date format, e.g. "yyyy-MM-dd HH:mm".
    /// </summary>
    public static string dateToFormat(long seconds, string format)
    {
        return getDateTime(seconds).ToString(format, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A duration as hours:minutes:seconds ("01:02:03"). time counts in units of which unit make
    /// one second: milliseconds with 1000. A negative duration shows as zero.
    /// </summary>
    public static string timeTransform(double time, double unit)
    {
        long total = unit > 0 ? (long)Math.Floor(time / unit) : 0;
        if (total < 0)
        {
            total = 0;
        }
        long hours = total / 3600;
        long minutes = total / 60 % 60;
        long seconds = total % 60;
        return hours.ToString("D2", CultureInfo.InvariantCulture) + ":" + minutes.ToString("D2", CultureInfo.InvariantCulture) + ":" + seconds.ToString("D2", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A duration in seconds in words: days, hours, minutes and seconds, the days left out when
    /// there are none. A negative duration shows as zero.
    /// </summary>
    public static string timeTransformDHMS(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        long days = seconds / 86400;
        long hours = seconds / 3600 % 24;
        long minutes = seconds / 60 % 60;
        long rest = seconds % 60;
        if (days > 0)
        {
            return LanguageConfigManager.Instance.getLanguage("TimeKit_DHMS", days, hours, minutes, rest);
        }
        return LanguageConfigManager.Instance.getLanguage("TimeKit_HMS", hours, minutes, rest);
    }
}
