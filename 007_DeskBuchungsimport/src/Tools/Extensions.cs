/*
 * Wraps string's static null and blank checks as extension methods, callable even on a null
 * string.
 */
using System.Windows.Forms;

namespace Desk.Buchungsimport.Tools
{
    public static class Extensions
    {
        public static bool IsNullOrEmpty(this string input) => string.IsNullOrEmpty(input);
        /// <summary>
        /// Unlike the check above, also true for strings of only spaces or tabs.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string input) => string.IsNullOrWhiteSpace(input);

    }
}
