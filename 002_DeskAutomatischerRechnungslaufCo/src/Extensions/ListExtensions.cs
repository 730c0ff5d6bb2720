/*
 * Tests whether a separated list, comma by default, contains a value, ignoring case.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Extensions
{
    using System;
    using System.Linq;

    public static class ListExtensions
    {
        public static bool StringListContainsValue(this string list, string value)
        {
            return StringListContainsValue(list, value, ',');
        }

        public static bool StringListContainsValue(this string list, string value, char seperator)
        {
            if (string.IsNullOrWhiteSpace(value) == true)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(list) == true)
            {
                return false;
            }

            if (list.Split(seperator).Count() == 0)
            {
                return false;
            }

            // Items are trimmed but the value is not, so "A, b" contains "B" but not " b";
            // lowercasing uses the current culture.
            return list.Split(seperator).ToList().Select(c => c.Trim().ToLower()).Contains(value.ToLower());      
        }
    }
}
