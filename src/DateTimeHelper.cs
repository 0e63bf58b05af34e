using System;

/// <summary>
/// Conversions of DateTime values.
/// </summary>
public static class DateTimeHelper
{
    /// <summary>
    /// Whole seconds since 1970-01-01 UTC; a time that is not UTC is taken as local time.
    /// </summary>
    public static long ToUnixTime(this DateTime time)
    {
        return (long)(time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
