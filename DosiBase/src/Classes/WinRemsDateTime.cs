using System;
using System.Globalization;

namespace DosiBase.Classes
{
    /// <summary>
    /// The date and time of a TLD reader's export (WinREMS) as its software writes them: the date
    /// month first, "MM/dd/yyyy" (12/31/2024; one-digit month and day allowed), and the time on a
    /// 24-hour clock, "HH:mm:ss" (08:05:00; seconds and a leading zero optional). Spaces around
    /// either are ignored; anything else throws FormatException.
    /// </summary>
    public static class WinRemsDateTime
    {
        static readonly string[] DateFormats = { "MM/dd/yyyy", "M/d/yyyy" };
        static readonly string[] TimeFormats = { "HH:mm:ss", "H:mm:ss", "HH:mm", "H:mm" };

        public static DateTime ToDateTime(string date, string time)
        {
            DateTime d = DateTime.ParseExact((date ?? "").Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            DateTime t = DateTime.ParseExact((time ?? "").Trim(), TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault);
            return d.Date + t.TimeOfDay;
        }
    }
}
