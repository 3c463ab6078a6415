using System;
using System.Linq;

/// <summary>
/// Clock times as text.
/// </summary>
public static class vp_TimeUtility
{
    /// <summary>
    /// The system clock's time of day with the parts asked for, joined by ':', and then the fraction of the second to
    /// tenths, hundredths or milliseconds after '.'; e.g. hours, minutes and seconds give "14:05:09".
    /// </summary>
    public static string SystemTimeToString(bool showHours, bool showMinutes, bool showSeconds, bool showTenths, bool showHundredths, bool showMilliseconds)
    {
        DateTime now = DateTime.Now;
        string text = string.Join(":", new[] { showHours ? now.ToString("HH") : null, showMinutes ? now.ToString("mm") : null, showSeconds ? now.ToString("ss") : null }.Where(part => part != null));
        int digits = showMilliseconds ? 3 : showHundredths ? 2 : showTenths ? 1 : 0;
        return digits == 0 ? text : text + "." + now.ToString(new string('f', digits));
    }
}
