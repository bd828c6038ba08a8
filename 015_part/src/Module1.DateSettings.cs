using System.Globalization;

// The link library's own date helpers that the first half calls: month lengths, the date and time settings of the
// user's regional options, and the two constants FixOldDate works with.
internal unsafe partial class Module1
{
    // Marks a value as not available; no day serial comes near it.
    internal static double fNAt = 1.0e30;

    // Old dates count 1 January 1900 as day 1; the host's OLE dates count it as day 2.
    internal static double fOldDateOffset = 1.0;

    // Regional settings: date order (0 month-day-year, 1 day-month-year, 2 year-month-day) and separator; time
    // separator, 24-hour clock flag and the morning/afternoon markers.
    internal static int iDate;
    internal static string sDate;
    internal static int iTime;
    internal static string sTime;
    internal static string s1159;
    internal static string s2359;

    /// <summary>
    /// Days in month AiMonth (1-12) of AiYear, the year counted like isLeapYear counts it.
    /// </summary>
    internal static int DaysInMonth(int AiMonth, int AiYear)
    {
        switch (AiMonth)
        {
            case 2: return 28 + isLeapYear(AiYear);
            case 4: case 6: case 9: case 11: return 30;
            default: return 31;
        }
    }

    internal static void GetDateIniSettings()
    {
        DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
        string p = f.ShortDatePattern.ToLowerInvariant();
        int d = p.IndexOf('d'), m = p.IndexOf('m'), y = p.IndexOf('y');
        iDate = y < m ? 2 : d < m ? 1 : 0;
        sDate = f.DateSeparator;
    }

    internal static void GetTimeIniSettings()
    {
        DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
        iTime = f.ShortTimePattern.Contains("H") ? 1 : 0;
        sTime = f.TimeSeparator;
        s1159 = f.AMDesignator;
        s2359 = f.PMDesignator;
    }
}
