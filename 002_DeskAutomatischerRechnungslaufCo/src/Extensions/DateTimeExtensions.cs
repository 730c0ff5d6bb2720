/*
 * Turns text like "8:30" into a time: the part before the first colon is the hour and the part
 * after the last colon is the minute, dated 1 January of year 1 with zero seconds.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Extensions
{
    using System;
    using System.Linq;

    public static class DateTimeExtensions
    {
        public static DateTime? AsTime(this string value)
        {
            if (string.IsNullOrWhiteSpace(value) == true)
            {
                return default(DateTime?);
            }

            try
            {
                // "8" gives 08:08 because the first and last parts are the same; a non-number or
                // an out-of-range value such as "25:00" throws, and the result is null.
                return new DateTime(1, 1, 1, Convert.ToInt32(value.Split(':').First()), Convert.ToInt32(value.Split(':').Last()), 0);
            }
            catch (Exception)
            {
                return default(DateTime?);
            }
        }

        public static string AsTimeString(this string value)
        {
            if (string.IsNullOrWhiteSpace(value) == true)
            {
                // Empty or unparsable input falls back to midnight, in the current culture's short
                // time format.
                return default(DateTime).ToShortTimeString();
            }

            try
            {
                DateTime test = new DateTime(1, 1, 1, Convert.ToInt32(value.Split(':').First()), Convert.ToInt32(value.Split(':').Last()), 0);
                return test.ToShortTimeString();
            }
            catch (Exception)
            {
                return default(DateTime).ToShortTimeString();
            }
        }
    }
}
