/*
 * Gives the current UTC time plus vTimeZone hours, parsed invariantly, so "8" gives UTC plus
 * eight.
 */
using System;
using System.Globalization;

/// <summary>
/// 取得所设时区（与 UTC 相差的小时数）的现在时间
/// </summary>
public class ClsGetNow
{
    public static DateTime GetNowTimeZone(string vTimeZone)
    {
        return DateTime.UtcNow.AddHours(double.Parse(vTimeZone, CultureInfo.InvariantCulture));
    }
}
