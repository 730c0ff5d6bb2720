/*
 * Small string helpers for integer parsing and for splitting separated lists, comma by default.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    public static class StringExtensions
    {
        public static bool IsInt32(this string value)
        {
            return int.TryParse(value, out int number);
        }

        /// <summary>
        /// Invalid input returns 0, so "0" and "abc" give the same result; call IsInt32 first to
        /// tell them apart.
        /// </summary>
        public static int ToInt32(this string value)
        {
            if (int.TryParse(value, out int number) == false)
            {
                return 0;
            }

            return number;
        }

        public static List<string> StringList(this string list)
        {
            return list.StringList(',');
        }

        public static List<string> StringList(this string list, char seperator)
        {
            if (string.IsNullOrWhiteSpace(list) == true)
            {
                return new List<string>();
            }

            if (list.Split(seperator).Count() == 0)
            {
                return new List<string>();
            }

            // Items are not trimmed and empty items are kept: "a,,b" gives three items, the middle
            // one empty.
            return list.Split(seperator).ToList();
        }
    }
}
