using System.Collections.Generic;
using System.Linq;

namespace Desk.Essentials
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The third element, or default when there are fewer than three.
        /// </summary>
        public static T ThirdOrDefault<T>(this IEnumerable<T> source)
        {
            return source == null ? default(T) : source.ElementAtOrDefault(2);
        }
    }
}
